 /*
  * Runs one frame of a staged boss fight, with scn as the phase and cnt counting frames within it.
  * Phase 0 fades a sprite and swaps music, phase 1 spawns slot 50, phase 3 runs a 50-segment chain
  * whose head at index 49 chases the player at x, y, and phases 4 and 5 drop the remains and
  * scatter enemies before phase 0 returns with op set. Every frame also moves eleven player
  * bullets against the shared en*, te* and tc* arrays, and thirty enemy shots against the player.
  */
 using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
	public partial class AppMain
	{
		public static void boss500 () {
			float d=0.00025f*cnt;
			float alpha=1f;
			// alpha = 1 - 0.002*cnt reaches 0 at cnt 500, where cd switches to tile 3; from 501 to
			// 1000 it fades back in, e.g. cnt 750 gives 0.5.
			if(scn==0&&cnt<501){
				alpha-=0.002f*cnt;
				if(alpha<=0){
					cd.TileIndex1D=3;
					cdy=30;
					cdz=1.75f;
				}
			}
			else if(cd.TileIndex1D==3&&cnt<1001){
				alpha=0.002f*(cnt-500);
			}
			if(scn==0&&cnt<2000){
				cd.Color=new Vector4(1, 1, 1, alpha);
			}
			if(cnt>1800&&cnt<2000&&scn==0&&bgmPlayer.Volume>0.005f){
				bgmPlayer.Volume-=0.005f;
			}
			if(cnt>0&&cnt<200&&scn==1&&bgmPlayer.Volume>0.005f){
				bgmPlayer.Volume-=0.005f;
			}
			// Outside phases 2 to 4, tex also scrolls left 3, 4 and 5 px per frame for i = 2..4,
			// and likewise for 7..9 through i-4.
			for(int i=2;i<5;i++){
				if(mrmd[3]<2){
					waven5(i);
				}
				else{
					waveng(i);
				}
				if(scn<2||scn>4){
					tex[i]-=i+1;
				}
			}
			for(int i=7;i<10;i++){
				if(mrmd[3]<2){
					waven5(i);
				}
				else{
					waveng(i);
				}
				if(scn<2||scn>4){
					tex[i]-=i-4;
				}
			}
			int j,k,l,tile,hitW,hitH;
			float hitY;
			// blz holds each bullet's state: 1 flies forward 20 px along blr half-turns, negative
			// flies back until below bs*-200, 2 to 34 is the impact burst growing by 3 per frame
			// (2, 5, ... 35), 35 to 50 drifts down 1 px, then alpha drops 0.1 per step until
			// exactly 60 frees the slot.
			for(int i=0;i<11;i++){
				if(blz[i]==1){
					blx[i]+=20*FMath.Cos(Math.Pi*blr[i]);
					bly[i]+=20*FMath.Sin(Math.Pi*blr[i]);
					blt[i].Color=new Vector4(1,1,1,1);
				}
				if(blz[i]<0){
					blx[i]-=20*FMath.Cos(Math.Pi*blr[i]);
					bly[i]-=20*FMath.Sin(Math.Pi*blr[i]);
					blz[i]-=20;
					blt[i].Color=new Vector4(1,1,1,1);
				}
				if(blz[i]>34&&blz[i]<51){
					blt[i].Scale=new Vector2(1,1);
					bly[i]+=1;
					blz[i]+=1;
				}
				if(blz[i]>49){
					blt[i].Color=new Vector4(1, 1, 1, 1-(blz[i]-50)*0.1f);
					blz[i]+=1;
					bly[i]+=1;
				}
				if(blz[i]==60||blx[i]<0||blx[i]>960||bly[i]>544||bly[i]<0||blz[i]<bs*-200){
					blx[i]=0;
					bly[i]=0;
					blz[i]=0;
					tbt[i]=0;
					blr[i]=0f;
					blt[i].Scale=new Vector2(1,1);
				}
				if(blz[i]>1&&blz[i]<35){
					blt[i].Scale=new Vector2(1+(blz[i]/10f),1+(blz[i]/15f));
					blt[i].Rotation=Vector2.Rotation(blz[i]/50f);
					blz[i]+=3;
					blt[i].Color=new Vector4(1,1,1,0.9f);
				}
				blt[i].Position=new Vector2(blx[i],bly[i]);
				// Hit boxes are half-sizes: type 42 bobs vertically, 102 is wide and 117 tall, and
				// tbt*12 stretches the reach of charged shots. Only flying bullets hit, and j=50
				// stops after the first target.
				for(j=0;j<50;j++){
					hitY = eny[j];
					hitW = 25;
					hitH = 25;
					if(eni[j]==42){
						hitY += FMath.Sin(enx[j]/50f) * 50f;
					}
					if(eni[j]==102){
						hitW = 60;
						hitH = 40;
					}
					if(eni[j]==117){
						hitW = 40;
						hitH = 60;
					}
					if(enx[j]-hitW<blx[i]&&enx[j]+hitW>blx[i]&&hitY-hitH<bly[i]+tbt[i]*12&&hitY+hitH>bly[i]-tbt[i]*12){
						if(blz[i]==1||blz[i]<0){
							if (enz[j]>0) {
								blz[i]=2;
								tbt[i]=0;
								// Health of 100 or more is not reduced here and plays sound 7
								// instead of 1, so the chain's armoured segments survive; phase 4
								// onward skips damage.
								if(enz[j]<100&&scn<4){
									enz[j]--;
								}
								if(enz[j]<1){
									eny[j]+=20;
								}
								l=1;
								if(enz[j]>99){
									l=7;
								}
								soundPlayer[l].Play();
								j=50;
							}
						}
					}
				}
				float enemyX;
				for(k=0;k<50;k++){
					// Types 1 to 11 are drawn offset by a wobble and by eny itself; touching the
					// tc point or any bullet turns them into type+12 and pins enx to the drawn x.
					enemyX=enx[k]+FMath.Sin(eny[k]/10f) * 10f-eny[k];
					if(eni[k]>0&&eni[k]<12&&enemyX-20<tcx+20&&enemyX+20>tcx-20&&eny[k]-20<tcy+20&&eny[k]+20>tcy-20){
						eni[k]+=12;
						enz[k]=-1;
						enx[k]=enemyX;
						k=50;
					}
					else if(eni[k]>0&&eni[k]<12&&enemyX-20<blx[i]&&enemyX+20>blx[i]&&eny[k]-20<bly[i]&&eny[k]+20>bly[i]){
						blz[i]=2;
						tbt[i]=0;
						eni[k]+=12;
						enz[k]=-1;
						enx[k]=enemyX;
						soundPlayer[1].Play();
						k=50;
					}
				}
				// tr[4] and tr[9] take hits only on tiles 8 to 15, with mrmd[3] > 1 and left of x
				// 840; each costs one tez1.
				if(tr[4].TileIndex1D>=8&&tr[4].TileIndex1D<=15&&tez1[4]>0&&mrmd[3]>1&&tex[4]<840&&tex[4]-120<blx[i]&&tex[4]+120>blx[i]&&tey[4]-120<bly[i]+tbt[i]*12&&tey[4]+120>bly[i]-tbt[i]*12){
					if(blz[i]==1||blz[i]<0){
						blz[i]=2;
						tbt[i]=0;
						tez1[4]--;
						soundPlayer[7].Play();
					}
				}
				if(tr[9].TileIndex1D>=8&&tr[9].TileIndex1D<=15&&tez1[9]>0&&mrmd[3]>1&&tex[9]<840&&tex[9]-120<blx[i]&&tex[9]+120>blx[i]&&tey[9]-120<bly[i]+tbt[i]*12&&tey[9]+120>bly[i]-tbt[i]*12){
					if(blz[i]==1||blz[i]<0){
						blz[i]=2;
						tbt[i]=0;
						tez1[9]--;
						soundPlayer[7].Play();
					}
				}
				// When the tail segment bmv3 runs out of health, the tail tiles shift one slot
				// toward the head, it is cleared, and the next segment gets 5 health.
				if(scn==3&&enz[bmv3]<=0){
					ene[bmv3+3].TileIndex1D=ene[bmv3+2].TileIndex1D;
					ene[bmv3+2].TileIndex1D=ene[bmv3+1].TileIndex1D;
					ene[bmv3+1].TileIndex1D=ene[bmv3].TileIndex1D;
					ene[bmv3].TileIndex1D=0;
					enx[bmv3]=0;
					eny[bmv3]=0;
					enz[bmv3]=0;
					eni[bmv3]=0;
					bmv3++;
					enz[bmv3]=5;
				}
				tile=0;
				// While tb is positive, a flying bullet's tbt climbs toward tb on even t frames
				// and picks tile 24+tbt; plain flight uses 15, the burst 16.
				if(tb>0&&(blz[i]==1||blz[i]<0)){
					if(tb>tbt[i]&&t%2==0){
						tbt[i]++;
					}
					tile=24+tbt[i];
				}
				else if(tb==0&&tbt[i]>0){
					tile=24+tbt[i];
				}
				else if(blz[i]==1||blz[i]<0){
					tile=15;
				}
				else if(blz[i]>3&&blz[i]<36){
					tile=16;
				}
				blt[i].TileIndex1D=tile;
				if(tbt[i]>0&&blz[i]==1){
					blt[i].Rotation=Vector2.Rotation(Math.Pi/-2);
				}
				else if(blz[i]==1){
					blt[i].Rotation=Vector2.Rotation(Math.Pi*blr[i]);
				}
				else if(tbt[i]>0&&blz[i]<0){
					blt[i].Rotation=Vector2.Rotation(Math.Pi/2);
				}
				else if(blz[i]<0){
					blt[i].Rotation=Vector2.Rotation(Math.Pi*blr[i]-Math.Pi);
				}
			}
			// One shot in ten frames fires from the head; 180+tbr equals the bearing to the player
			// plus 360, so it aims at the player and starts 40 px out.
			if(r.Next(10)==9&&scn==3){
				for(int i=0;i<30;i++){
					if(tbz[i]==0&&t3==0){
						tbz[i]=21;
						tbr[i]=180f+FMath.Atan2(y-eny[49],x-enx[49]) * 180 / Math.Pi;
						tbx[i]=enx[49]+40*FMath.Cos(Math.Pi/180*(180f +tbr[i]));
						tby[i]=eny[49]+40*FMath.Sin(Math.Pi/180*(180f +tbr[i]));
						i=50;
					}
				}
			}
			for(int i=0;i<30;i++){
				int speed=5;
				if(scn==3){
					speed=7;
				}
				if(tbz[i]>0){
					tbx[i] += speed*FMath.Cos(Math.Pi/180*(180f + tbr[i]));
					tby[i] += speed*FMath.Sin(Math.Pi/180*(180f + tbr[i]));
					tbl[i].Color=new Vector4(1, 1, 1, 1);
				}
				if(tbx[i]>960||tbx[i]<0||tby[i]>544||tby[i]<0){
					tbx[i]=0;
					tby[i]=0;
					tbz[i]=0;
					tbr[i]=0f;
				}
				int hitSize=16;
				if(tbz[i]==21){
					hitSize=25;
				}
				// A hit shows the burst at bullet slot 10 and sets t3 nonzero, which blocks
				// further hits and shots.
				if(t3==0&&tbx[i]-hitSize<x&&tbx[i]+hitSize>x&&tby[i]-hitSize<y&&tby[i]+hitSize>y){
					blx[10]=tbx[i];
					bly[10]=tby[i];
					blz[10]=2;
					t3=0.001f;
					sp-=1;
					soundPlayer[5].Play();
					soundPlayer[1].Play();
					tbx[i] = 0;
					tby[i] = 0;
					tbz[i] = 0;
					tbr[i] = 0;
				}
				tbl[i].Position=new Vector2(tbx[i],tby[i]);
				tbl[i].TileIndex1D=tbz[i];
				if(tbl[i].TileIndex1D==21&&scn>=3){
					tbl[i].Rotation=Vector2.Rotation((Math.Pi/180)*(180f+tbr[i]));
				}
			}
			cnt+=1;
			if(cnt>9000&&scn==0){
				scn=1;
				cnt=0;
			}
			if(scn==0&&cnt==2100){
				bos.Color=new Vector4(1, 1, 1, 1);
				bgmPlayer.Stop();
				bgmPlayer.Volume=1.0f;
				bgmPlayer.Dispose();
				bgmPlayer=null;
				bgmPlayer=bgm[1].CreatePlayer();
				bgmPlayer.Play();
				bgmPlayer.Loop=true;
			}
			// cnt stays 400, so the chain starts moving at 401. Segments line up from x 1000 to
			// 951; only the tail at bmv3, with 5 health, can be hurt.
			if(scn==1&&cnt==400){
				scn=3;
				bmv=0;
				bmv2=1f;
				bmv3=0;
				for(int i=0;i<50;i++){
					enx[i]=1000-i;
					eny[i]=272;
					ene[i].TileIndex1D=197;
					enz[i]=100;
					eni[i]=0;
					ene[i].Position=new Vector2(enx[i],eny[i]);
					enl[49]=Math.Pi*2;
				}
				ene[49].TileIndex1D=195;
				ene[0].TileIndex1D=198;
				ene[48].TileIndex1D=199;
				ene[1].TileIndex1D=199;
				ene[47].TileIndex1D=196;
				ene[46].TileIndex1D=196;
				bmv3=0;
				enz[bmv3]=5;
				bgmPlayer.Stop();
				bgmPlayer.Volume=1.0f;
				bgmPlayer.Dispose();
				bgmPlayer=null;
				bgmPlayer=bgm[2].CreatePlayer();
				bgmPlayer.Play();
				bgmPlayer.Loop=true;
			}
			if(scn==1&&cnt<400&&eni[50]==0){
				enz[50]=-1;
				enx[50]=x;
				eny[50]=y;
				eni[50]=82;
				soundPlayer[6].Play();
			}
			// && binds before ||, so phase 3 always qualifies. Body segments copy the next one
			// toward the head and so trail its path, most only on t of 0 or 4.
			if(scn==3||scn>9&&ene[49].TileIndex1D==195){
				if(cnt>400){
					if(t==0||t==4){
						for(int i=bmv3;i<47;i++){
							enx[i]=enx[i+1];
							eny[i]=eny[i+1];
							enl[i]=enl[i+1];
							enl[i]=enl[i+1];
							ene[i].Position=new Vector2(enx[i],eny[i]);
						}
					}
					for(int i=47;i<49;i++){
						enx[i]=enx[i+1];
						eny[i]=eny[i+1];
						enl[i]=enl[i+1];
						enl[i]=enl[i+1];
						ene[i].Position=new Vector2(enx[i],eny[i]);
					}
					// The head moves against enl, so enl equal to d heads straight for the player.
					// The branches turn 2.5 degrees the shorter way: enl 10 and d 300 differ by
					// 290, so enl falls to 7.5 and wraps through 0.
					d = 180f + FMath.Atan2(y-eny[49],x-enx[49]) * 180 / Math.Pi;
					if(enl[49] - 180f > d){
						enl[49]+=2.5f;
					}
					else if(d >= enl[49]){
						if(d - enl[49] >= 180f){
							enl[49]-=2.5f;
						}
						else{
							enl[49]+=2.5f;
						}
					}
					else if(d < enl[49]){
						if(d - enl[49] < 180f){
							enl[49]-=2.5f;
						}
						else{
							enl[49]+=2.5f;
						}
					}
					if(enl[49] >= 360f){
						enl[49]-=360f;
					}
					else if(enl[49] < 0f){
						enl[49]+=360f;
					}
					enx[49]-=5*FMath.Cos(Math.Pi/180*enl[49]);
					eny[49]-=5*FMath.Sin(Math.Pi/180*enl[49]);
					ene[49].Position=new Vector2(enx[49],eny[49]);
					for(int i = 0; i<50; i++){
						ene[i].Rotation=Vector2.Rotation((Math.Pi/180)*enl[i]);
					}
				}
			}
			// Six segments from 44 remain; phase 4 lifts them cnt*cnt/5 px, e.g. 80 at cnt 20,
			// until the head passes y -200.
			if(scn==3&&bmv3==44){
				scn=4;
				cnt=0;
				bgmPlayer.Stop();
				bgmPlayer.Dispose();
			}
			else if(scn==4){
				for(int i=bmv3;i<50;i++){
					ene[i].Position=new Vector2(enx[i],eny[i]-cnt*cnt/5);
				}
				if(eny[49]-cnt*cnt/5<-200){
					scn=5;
					cnt=0;
					for(int i=bmv3;i<50;i++){
						enx[i]=0;
						eny[i]=0;
						enz[i]=0;
						ene[i].Position=new Vector2(0,0);
						ene[i].TileIndex1D=0;
					}
					bmv3=0;
				}
			}
			else if(scn==5&&cnt<200&&cnt%4==0){
				int slot=cnt/4;
				eni[slot]=r.Next(7)+45;
				eny[slot]=0;
				enz[slot]=-1;
				enx[slot]=r.Next(500,900);
				soundPlayer[1].Play();
			}
			else if(scn==5&&cnt==500&&mrmd[3]<2){
				scn=0;
				op=43;
			}
			else if(scn==5&&cnt==507){
				scn=0;
				cnt=0;
				op=35;
			}
			if(op==500){
				box=r.Next(960)+480;
				boy=272;
				bos.Position=new Vector2(box,boy);
			}
			// bmv2 moves 0.1 per step on t of 0, reversing above 0.4 or below 0.2; bmv 0 freezes
			// it.
			if(cd.TileIndex1D==3&&t==0){
				cd.Scale=new Vector2(1f, 1+bmv2);
				bmv2+=0.1f*bmv;
				if(bmv2>0.4f){
					bmv=-1;
				}
				else if(bmv2<0.2f){
					bmv=1;
				}
			}
			if(op==600){
				cd.Scale=new Vector2(1f, 1f);
				bos.TileIndex1D=0;
				bmv=0;
			}
			if(scn==3&&boz>0){
				ste[5].TileIndex1D=53;
			}
			else{
				ste[5].TileIndex1D=0;
			}
			if(scn>10&&t3==0){
				end2();
			}
		}
	}
}
