/*
 * Runs one frame of the boss stage, steered by scn (the scene) and cnt (frames spent in that
 * scene). It fades colours and music for the current scene. It then steps the 11 shot slots
 * (blx/bly/blz) and tests each one against the 50 enemy slots, tr[4], tr[9] and the boss. Next it
 * steps the 30 enemy-bullet slots (tbx/tby/tbz). After raising cnt, it switches scenes, animates
 * the boss frame and sizes the health bar from boz. Boss frames 0 and 1 deflect shots, while
 * frames above 2 take damage and fire.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
	public partial class AppMain
	{
		////////////////////////////////////////////////////////////////////////////////////////////////
		// ((ボスの実装))
		
		public static void boss400 ()
		{
			// fade reaches 0.5 at cnt 2000, so 0.1 + 1.8 * 0.5 brings each channel of bg from 0.1
			// to exactly 1.0 as this branch ends.
			float fade = 0.00025f * cnt;
			float alpha = 1.0f; //背景の色値
			//上面背景の表示、色変化
			if (scn==0 && cnt<2000) {
				bg.Color = new Vector4(0.1f + 1.8f * fade,0.1f + 1.8f * fade,0.1f + 1.8f * fade,1.0f);
				//ALS表示と色変化
				if (cnt<1000){
					// Alpha falls from 1 to 0 over the first 1000 frames. At cnt 1000, cd is reset
					// to tile 0. After that, alpha climbs again (0.5 at cnt 1500) only while cd
					// stays on tile 0; otherwise it stays at 1.0.
					alpha = alpha-0.001f*cnt;
				}else if (cnt==1000){
					cd.TileIndex1D=0;
					cdy=0;
					cdz=0;
					alpha = 0;
				}else if (cd.TileIndex1D==0){
					alpha = 0.001f*(cnt-1000);
				}
				cd.Color = new Vector4(alpha,alpha,alpha,alpha);
				//星背景色合わせ
				sl[1].Color = new Vector4(0.1f + 1.8f * fade,0.1f + 1.8f * fade,0.3f + 1.4f * fade,1.0f);
				// sl[1] and sl[2] start bluer, but they also reach 1.0 at cnt 2000: 0.3 + 1.4 *
				// 0.5 and 0.5 + 1.0 * 0.5.
				sl[2].Color = new Vector4(0.1f + 1.8f * fade,0.1f + 1.8f * fade,0.5f + 1.0f * fade,1.0f);
				}
			//ゲーム中場面でのオープニング曲
			if (scn==1){
				// The volume drops 0.005 per frame but stops above zero, which takes about 199
				// frames from 1.0. Entering scene 3 restores it to full.
				if (bgmPlayer.Volume>0.005f){
					bgmPlayer.Volume = bgmPlayer.Volume-0.005f;
				}
			}
			//タイトル画面（ボス）の動く挙動　
			int i;
			// Slots 2-4 and 7-9 move in matching pairs: i+1 here and j-4 below both give 3, 4 and
			// 5 pixels per frame, and only outside scenes 2-4.
			for (i=2;i<5;i++){
				if (mrmd[3]<2){
					waven4(i);
				}else{
					waveng(i);
				}
				if (scn<2||scn>4){
					tex[i]=tex[i]-(i+1);
				}
			}
			int j;
			for (j=7;j<10;j++){
				if (mrmd[3]<2){
					waven4(j);
				}else{
					waveng(j);
				}
				if (scn<2||scn>4){
					tex[j]=tex[j]-(j-4);
				}
			}
			//プレイヤー弾発射、挙動等
			int k;
			// blz is each shot's state: 1 flying out, negative returning (it drops 20 per frame
			// until reset below bs*-200), 2-34 the burst, 35 and above the drift and fade, 0 idle.
			for (k=0;k<11;k++){
				//発射モードオン
				if (blz[k]==1){
					// blr is measured in half-turns, so blr 0 moves 20 pixels along +x and 0.5
					// moves 20 along +y.
					blx[k]=blx[k]+20*FMath.Cos(Math.Pi*blr[k]);
					bly[k]=bly[k]+20*FMath.Sin(Math.Pi*blr[k]);
					blt[k].Color = new Vector4(1.0f,1.0f,1.0f,1.0f);
				}
				//戻りモードオン
				if (blz[k]<0){
					blx[k]=blx[k]-20*FMath.Cos(Math.Pi*blr[k]);
					bly[k]=bly[k]-20*FMath.Sin(Math.Pi*blr[k]);
					blz[k]=blz[k]-20;
					blt[k].Color = new Vector4(1.0f,1.0f,1.0f,1.0f);
				}
				//ヒット後→消滅挙動
				if (blz[k]>=35&&blz[k]<=50){
					blt[k].Scale = new Vector2(1.0f ,1.0f);
					bly[k]++;
					blz[k]=blz[k]+1;
				}
				if (blz[k]>=50){
					blt[k].Color = new Vector4(1.0f,1.0f,1.0f,1.0f-(blz[k]-50)*0.1f);
					blz[k]++;
					bly[k]++;
				}
				if (blz[k]==60||blx[k]<0||blx[k]>960||bly[k]>544||bly[k]<0||blz[k]<bs*-200){
					blx[k]=0;
					bly[k]=0;
					blz[k]=0;
					tbt[k]=0;
					blr[k]=0;
					blt[k].Scale = new Vector2(1.0f ,1.0f);
				}
				
				//ヒット時→初期画像表示挙動
				if (blz[k]>1 && blz[k]<35){
					blt[k].Scale = new Vector2(1.0f + blz[k]/10f ,1.0f + blz[k]/15f);
					blt[k].Rotation = Vector2.Rotation(blz[k]/50f);
					blz[k]=blz[k]+3;
					blt[k].Color = new Vector4(1.0f,1.0f,1.0f,0.9f);
				}

				//バリ画像表示
				blt[k].Position = new Vector2(blx[k] ,bly[k]);
					
				//攻撃に対する当たり判定	
				int ch;
				// A shot damages at most one enemy per frame, because ch = 50 ends the scan.
				// Half-sizes default to 25, types 42, 102 and 117 change the box, and tbt*12
				// stretches the shot vertically.
				for (ch=0;ch<50;ch++){
					float hitY = eny[ch];
					float hitW = 25;
					float hitH = 25;
					if (eni[ch]==42){
						hitY = hitY+(FMath.Sin(enx[ch]/50)*50);
					}
					if (eni[ch]==102){
						hitW = 60;
						hitH = 40;
					}
					if (eni[ch]==117){
						hitW = 40;
						hitH = 60;
					}
					if (enx[ch]-hitW<blx[k] && enx[ch]+hitW>blx[k] && hitY-hitH < bly[k]+(tbt[k]*12) && hitY+hitH > bly[k]-(tbt[k]*12)){
						if(blz[k]==1 || blz[k]<0){  //ヒットチェック
							if (enz[ch]>0){
								blz[k]=2;
								tbt[k]=0;
								enz[ch]--;
								if(enz[ch]<1){
									eny[ch] = eny[ch] + 20;
								}
								//オシャレ
								soundPlayer[1].Play();
								ch=50;
							}
						}	 
					}
				}
				int ki;
				for(ki=0;ki<50;ki++){
					// Types 1-11 are tested at a position swayed by sin(eny/10)*10 and shifted by
					// -eny. Touching tcx/tcy or the shot adds 12 to the type, sets enz to -1 and
					// fixes x at the swayed value. The shot test here ignores blz.
					float enemyX = enx[ki]+(FMath.Sin(eny[ki]/10)*10) -eny[ki];
					if (eni[ki]>0 && eni[ki]<12 && enemyX-20 < tcx+20 && enemyX+20 > tcx-20 && eny[ki]-20 < tcy+20 && eny[ki]+20 > tcy-20){
						eni[ki]=eni[ki]+12;
						enz[ki]=-1;
						enx[ki]=enemyX;
						ki=50;
					}else if (eni[ki]>0 && eni[ki]<12 && enemyX-20 < blx[k] && enemyX+20 > blx[k] && eny[ki]-20 < bly[k] && eny[ki]+20 > bly[k]){
						blz[k]=2;
						tbt[k]=0;
						eni[ki]=eni[ki]+12;
						enz[ki]=-1;
						enx[ki]=enemyX;
						//オシャレ
						soundPlayer[1].Play();
						ki=50;
					}
				}	
				// tr[4] and tr[9] count only on tiles 8-15, with tez1 left, mrmd[3] above 1 and
				// tex under 840. Each hit inside the 120-pixel half-box takes one from tez1.
				if (tr[4].TileIndex1D>=8 && tr[4].TileIndex1D<=15 && tez1[4]>0 &&mrmd[3]>1 && tex[4]<840 && tex[4]-120<blx[k] && tex[4]+120>blx[k] && tey[4]-120 < bly[k]+(tbt[k]*12) && tey[4]+120 > bly[k]-(tbt[k]*12)){
					if(blz[k]==1 || blz[k]<0){
						blz[k]=2;
						tbt[k]=0;
						tez1[4]--;
						//オシャレ
						soundPlayer[7].Play();
					}	 
				}
				if (tr[9].TileIndex1D>=8 && tr[9].TileIndex1D<=15 && tez1[9]>0 &&mrmd[3]>1 && tex[9]<840 && tex[9]-120<blx[k] && tex[9]+120>blx[k] && tey[9]-120 < bly[k]+(tbt[k]*12) && tey[9]+120 > bly[k]-(tbt[k]*12)){
					if(blz[k]==1 || blz[k]<0){
						blz[k]=2;
						tbt[k]=0;
						tez1[9]--;
						//オシャレ
						soundPlayer[7].Play();
					}	 
				}
				// On boss frames 0 or 1, a shot in this 127x76 half-box is deflected. bmv3 counts
				// the blocks, and a tile-20 bullet is fired back from the shot's point.
				if (boy-76<bly[k]+(tbt[k]*12) && boy+76 > bly[k]-(tbt[k]*12) && box-127 < blx[k] && box+127 > blx[k] && scn==3){
							if(blz[k]==1 || blz[k]<0){
								if ( boz>0 && bos.TileIndex1D<2){
									bmv3++;
									blz[k]=2;
									tbt[k]=0;
									//オシャレ
									soundPlayer[1].Play();
									//障害防御
									int yo;
									for(yo=0;yo<30;yo++){
										if (tbz[yo]==0 && t3==0){
											tbz[yo]=20;
											tbx[yo]=blx[k];
											tby[yo]=bly[k];
											// The 180 added here cancels the 180 added when
											// bullets move, so this bullet heads along atan2
											// toward (x, y) at speed 20.
											tbr[yo]=180+ (FMath.Atan2(y-bly[k],x-blx[k]))*180/Math.Pi;
											yo=50;
										}
									}
								}	
							}	 
						}
				// On frames above 2, this smaller box (27 left, 127 right, 26 up and down) takes
				// 0.02 off boz, so 50 hits empty a full 1.0.
				if (boy-26<bly[k]+(tbt[k]*12) && boy+26 > bly[k]-(tbt[k]*12) && box-27 < blx[k] && box+127 > blx[k] && scn==3){
							if(blz[k]==1 || blz[k]<0){
								if ( boz>0 && bos.TileIndex1D>2){
									boz=boz-0.02f;
									blz[k]=2;
									tbt[k]=0;
									//オシャレ
									soundPlayer[1].Play();
								}	
							}	 
						}
						
					
				// While the shot is in flight and tbt is below tb, tbt grows by one on even t and
				// the tile becomes 24 + tbt. Plain flight uses tile 15 and the burst uses 16.
				int tile=0;
				if (tb>0 && (blz[k]==1 || blz[k]<0)){
					if(tb>tbt[k]&& t%2==0){
						tbt[k]=tbt[k]+1;
					}
					tile = 24+tbt[k]; 
				}else if(tb == 0 && tbt[k]>0){
					tile = 24+tbt[k];
				
				}else if(blz[k]==1 || blz[k]<0){
					tile = 15;
				}else if (blz[k]>3 && blz[k]<36){
					tile = 16;
				}else if (blz[k]>35){
					// Passing 35 jumps straight to 59, so the next frame's fade step reaches 60
					// and the reset clears the slot.
					blz[k]=59;
					tile =16;
				}
					
				blt[k].TileIndex1D = tile;
				// Stretched shots point at -pi/2 going out and pi/2 coming back. Plain shots face
				// blr, turned by pi when returning.
				if (tbt[k]>0 && blz[k]==1){
					blt[k].Rotation = Vector2.Rotation(Math.Pi/-2);
				}else if (blz[k]==1){
					blt[k].Rotation = Vector2.Rotation(Math.Pi*blr[k]);
				}else if (tbt[k]>0 && blz[k]<0){
					blt[k].Rotation = Vector2.Rotation(Math.Pi/2);
				}else if (blz[k]<0){
					blt[k].Rotation = Vector2.Rotation(Math.Pi*blr[k]-Math.Pi);
				}
					
			}
			//攻撃アニメ
			if (bmv3>20 && bos.TileIndex1D<3){
				bmv3=300;
			}
			if (bmv3>50){
				bmv3 = bmv3-1;
			}
			if (bmv3==50){
				bmv3 = 0;
			}
			//敵の攻撃動き
			if (t%2==0 && scn==3 && bos.TileIndex1D>2){
				int hut;
				 
				for(hut=0;hut<30;hut++){
					if (tbz[hut]==0 && t3==0){
						tbz[hut]=19;
						tbx[hut]=box-40;
						tby[hut]=boy;
						tbr[hut]=180+ (FMath.Atan2(y+r.Next(80)-boy-40,x-box))*180/Math.Pi;
						hut = 50;
					}
				}
			}
			// With a 1-in-6 chance when t is 0, the first empty slot that also wins a 1-in-10 roll
			// gets type 132 at x 1000, in one of six rows from 40 to 490.
			if ( r.Next(6)==0 && t==0 && scn==3){
				int ii;
				for(ii=0;ii<50;ii++){
					if (r.Next(10) == 9 && eni[ii]==0 && t3==0){
						enx[ii]=1000;
						eny[ii]=40+(r.Next(6)*90);
						enz[ii]=100;
						eni[ii]=132;
						seten(ii);
						ii=50;
					}
				}
			}
		
			int ia;
			//敵弾の挙動
			for (ia=0;ia<30;ia++){
				//スピード選択
				int speed =5;
				
				// The tile is copied from tbz only at the end of this loop, so speed uses last
				// frame's tile. A new bullet therefore moves at 5 on its first frame, and tile 19
				// rerolls 1-5 every frame.
				if (scn >=3 && tbl[ia].TileIndex1D==20){
					speed = 20;
				}else if (tbl[ia].TileIndex1D==19){
					speed = r.Next(5)+1;
				}
				
				if (tbz[ia]>0){
					tbx[ia] = tbx[ia]+(speed*FMath.Cos((Math.Pi/180)*(180+tbr[ia])));
					tby[ia] = tby[ia]+(speed*FMath.Sin((Math.Pi/180)*(180+tbr[ia])));
					tbl[ia].Color = new Vector4(1.0f,1.0f,1.0f,1.0f);
				}
				//壁  or 消滅
				if (tbx[ia]>960 || tbx[ia]<0 || tby[ia]>544 || tby[ia]<0 ){
					tbx[ia]=0;
					tby[ia]=0;
					tbz[ia]=0;
					tbr[ia]=0;
				}else if (scn >=3 && tbl[ia].TileIndex1D==19){
				//デストロイヤー	
				int ik;
					// Tile-19 bullets are cancelled by any shot slot with blz below 2, and that
					// shot becomes a burst.
					for(ik=0;ik<11;ik++){
						if (tby[ia]-20 < bly[ik]+(tbt[ik]*12) && tby[ia]+20 > bly[ik]-(tbt[ik]*12) && tbx[ia]-20 < blx[ik] && tbx[ia]+20 > blx[ik] && blz[ik]<2){
							tbx[ia]=0;
							tby[ia]=0;
							tbz[ia]=0;
							tbr[ia]=0;
							blz[ik]=2;
							tbt[ik]=0;
							soundPlayer[1].Play();
							ik=20;
						}
					}
				}
					
					
				//当たり判定
				int hitSize = 16;
				if (tbz[ia]==19){
					hitSize = 25;
				}
				// Setting t3 non-zero disables this check and the body check until t3 is 0 again.
				// Slot 10 plays the burst where the bullet struck.
				if (t3==0 && tbx[ia]-hitSize<x && tbx[ia]+hitSize>x && tby[ia]-hitSize<y && tby[ia]+hitSize>y){
					blx[10] = tbx[ia];
					bly[10] = tby[ia];
					blz[10] = 2;
					t3 = 0.001f;
					sp = sp-1;
					//オシャレ
					soundPlayer[5].Play();
					soundPlayer[1].Play();
					tbx[ia] = 0;
					tby[ia] = 0;
					tbz[ia] = 0;
					tbr[ia] = 0;
				}
					
				tbl[ia].Position = new Vector2(tbx[ia] ,tby[ia]);
				tbl[ia].TileIndex1D = tbz[ia];
				if (tbl[ia].TileIndex1D==19 && scn >=3 ){
					tbl[ia].Rotation = Vector2.Rotation(0);
				}
			}
			//ボスとの直接の当たり判定
			if (boy-252<y && boy+252 > y && box-72 < x && box+147 > x && scn==3 && t3==0 && boz > 0){
				blx[10] = x;
				bly[10] = y;
				blz[10] = 2;
				t3 = 0.001f;
				sp = sp-1;
				//オシャレ
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			
		// Raising cnt before the scene checks means a scene entered with cnt 0 is first tested at
		// cnt 1.
		cnt = cnt+1;
			
		//場面転換
		if(cnt>9000&&scn==0){
			scn = 1;
			cnt = 0;
		}
		// Entering scene 3 restarts the boss frame cycle and swaps the faded player for bgm[2],
		// looped at full volume.
		if (scn==1 && cnt==400){ 
			scn = 3;
			bmv = 1;
			bmv2 = 1;
			bmv3 = 0;
			bos.TileIndex1D = 0; //ボスの画像移動用の変数
			//サウンド設定
			bgmPlayer.Stop(); 
			bgmPlayer.Volume = 1.0f;
			bgmPlayer.Dispose();
			bgmPlayer = null;
			bgmPlayer = bgm[2].CreatePlayer(); 
			bgmPlayer.Play();
			bgmPlayer.Loop = true;
		}
	    // For 299 frames the boss slides one pixel left each frame, and slot 50 is refilled with
	    // type 82 at (x, y) whenever it is empty.
	    if (scn==1 && cnt<300){
			box = box-1; 
			bos.Position = new Vector2(box ,boy);
			bos.Rotation = Vector2.Rotation(0);
			if (eni[50]==0){
				//ダメージ演出の敵
				enz[50]=-1;
				enx[50]=x;
				eny[50]=y;
				eni[50]=82;
				soundPlayer[6].Play();
			}
		}else if (scn==3 && boz<=0){
			scn = 4;
			cnt = 0;
			bgmPlayer.Stop();
			bgmPlayer.Dispose();
		}else if (scn==4){
			//パージボス消滅演出
			bos.Rotation = Vector2.Rotation(1.57f+((cnt-600)*0.08f));
			bos.Position = new Vector2(box ,boy-(cnt*cnt/5));
			sl[3].Color = new Vector4(1.0f,1.0f,1.0f,0.75f);
			if (boy-(cnt*cnt/5)<-200){
				scn = 5;
				cnt = 0;
				box = 130f; 
				boy = 272f;
				boz = 1.0f;
				bmv3 = 0;
				bmv = 0;
				bos.TileIndex1D = 0; //ボスの画像移動用の変数
				sl[3].Color = new Vector4(1.0f,1.0f,1.0f,1.0f);
			}
		}else if (scn==5 && cnt<200 && cnt%4==0){
			// cnt is already 1 when this first runs, so slots 1-49 fill at cnt 4, 8, ..., 196 with
			// types 45-51 at x 500-899.
			int slot = cnt/4;
			eni[slot]=r.Next(7)+45;
			eny[slot]=0;
			enz[slot]=-1;
			enx[slot]=r.Next(500,900);
			soundPlayer[1].Play();
		}else if (scn==5 && cnt==500 && mrmd[3]<2){
			scn=0;
			op = 44;
		}else if (scn==5 && cnt==507){
			scn=0;
			cnt=0;
			op = 34;
		}
	//画像移動
		int u = 1;
		// During an attack the frame climbs to 4 and then bounces between 3 and 4; otherwise it
		// bounces between 0 and 1.
		if (bmv3>50){
			u = 4;
			if (bos.TileIndex1D==0){
				bmv=1;
			}
		}
		if (t == 0 && op == 400){
			bos.TileIndex1D = bos.TileIndex1D+bmv;
			if (bos.TileIndex1D == u && bmv == 1){
				bmv = -1;
			}else if (bos.TileIndex1D == (u-1) && bmv == -1){
				bmv = 1;
			}
		}else if (op == 500){
			bos.TileIndex1D = 0;
			bmv = 1;
		}
		//ステージ表示
		if (scn==3 && boz>0){
			ste[5].TileIndex1D = 43;
			ste[9].TileIndex1D = 44;
			ste[9].Scale = new Vector2(boz ,1);
		}else{
			ste[5].TileIndex1D = 0;
			ste[9].TileIndex1D = 0;
			ste[9].Scale = new Vector2(1.0f ,1.0f);
		}
		
		//ゲームクリア用処理
		if (scn>10 && t3==0){
			end2();
		}
			
		}
		
	
		
	}

	
}
