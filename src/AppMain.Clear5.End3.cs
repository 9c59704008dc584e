/*
 * Runs two step-by-step end-of-chapter sequences that share the static `scn` step counter, the
 * `t1` timer and the `ck` confirm flag. Each call runs at most one branch, so the caller must call
 * these methods repeatedly for a sequence to move forward. `clear5` shows a result screen, tears
 * down the current stage's sprites, textures and music, loads the next stage's assets, shows an
 * intro text, and on confirm restores the gameplay layers with `op` set to 600. `end3` follows the
 * same teardown, load and fade order, but loads title assets, saves a higher score, shows an
 * epilogue with the score and then calls `InitializeTitle`.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;



namespace bridaza
{
	public partial class AppMain

	{

		/// <summary>
		/// Starts at `scn` 0, and steps 5 to 10 wait on `ck` or on the `t1` timer; a `scn` value
		/// with no branch makes a call do nothing.
		/// </summary>
		public static void clear5()
		{
			
			
				// The HUD layers and label are removed without cleanup (`false`), so step 10 can
				// add the same objects back; `ttl[2]` is enlarged tenfold so that step 2 can
				// shrink it.
				if(scn==0)
				{
					// The old player is disposed before a player is created from `bgm[4]`, which
					// plays once because `Loop` is false.
					bgmPlayer.Dispose();
					bgmPlayer = null;
					bgmPlayer = bgm[4].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = false;
					ttl[2].TileIndex1D = 8;
					ttl[2].Scale=new Vector2(10,10);
					
					t1=0;
					
					scene.RemoveChild(sl[0], false);
					scene.RemoveChild(lsc, false);
					scene.RemoveChild(lwn, false);
					scene.RemoveChild(lb, false);
					
					
					
					scn=1;
					cd.Scale=new Vector2(1,1);
					bos.TileIndex1D=0;
					bmv=0;
				}
				
				else if(scn==1)
				{
				// `sl[4]` is added fully transparent so that step 2 can fade it in from alpha 0.
				scene.AddChild(sl[4]);
					ttl[0].Scale=new Vector2(2.3f,6.5f);
					sl[4].Color= new Vector4(1,1,1,0);
					scn=2;
				}
				else if(scn==2)
				{
					// Each call adds 0.1 to `t1`, which sets both the alpha and the scale
					// 10-10*t1; for example, at t1=0.5 the scale is 5. After roughly ten calls
					// `t1` passes 0.9 and the step ends.
					t1+=0.1f;
					sl[4].Color= new Vector4(1,1,1,t1);
					ttl[2].Scale=new Vector2(10-(t1*10),10-(t1*10));
					if(t1>0.9f)
					{
					scn=3;
					}
				}
				else if(scn==3)
				{
					// Goes to step 44 rather than 4, so the zoom-in of `ttl[3]` runs before the
					// stage is torn down.
					t1=0;
					scn=44;
					ttl[1].TileIndex1D = 1;
					ttl[3].TileIndex1D = 12;
					ttl[3].Scale=new Vector2(10,10);

					fm.Dispose();
					
					// The font map holds only the characters in this string, so the label text
					// below has to use characters from this set.
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Regular),
                                 "ねこ：ツチノコにゃ？終章クリア。これで任務完了かと思われる　abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!?'", 
                                 2048);
					lb.FontMap=fm;
					scene.AddChild(lb);
					
					lb.Position=new Vector2(60, 480);
					
					lb.Text=("Result\n"+
					"\n    終章クリア。  これで任務完了かと思われる。"+
					"\n\nねこ：ツチノコにゃ？\n"+
					"\n   Last Chapter has been cleared. Your duties are almost over.\n"+
					"\nThe cat: TSUCHINOKO? mew.\n"+
					"\n*Note: TSUCHINOKO is also a UMA of Japan looks like very short a \nsnake. At one time, it was said that you would be a millionaire \nif you could find and catch it. Unfortunately, It could be a kind \nof skinks in the general opinion.");
				}
				else if(scn==44)
				{
					// Steps by 0.01, ten times slower than step 2, so `ttl[3]` shrinks from scale
					// 10 over about 90 calls.
					t1+=0.01f;
					ttl[3].Scale=new Vector2(10-(t1*10),10-(t1*10));
					if(t1>0.9f)
					{
					scn=4;
					if(mrmd[2]==3)op=40;
					}
				}
				else if(scn==4)
				{
					// Sprites are removed and cleaned up before `tretex` and `bostex` are
					// disposed, so no live sprite is left drawing a disposed texture. The
					// `bgmPlayer` made from `bgm[4]` is untouched, so the result music keeps
					// playing.
					sl[3].RemoveChild(bos,true);

					scene.RemoveChild(sl[3],true);





					scene.RemoveChild(sl[0], false);
					scene.RemoveChild(lsc, false);
					scene.RemoveChild(lwn, false);
					for(int ccnt=2;ccnt<5;ccnt++)
					{
						sl[2].RemoveChild(tr[ccnt],true);
						tr[ccnt].Cleanup();
					}
					for(int ccnt=7;ccnt<10;ccnt++)
					{
						sl[2].RemoveChild(tr[ccnt],true);
						tr[ccnt].Cleanup();
					}
					scene.RemoveChild(sl[2],true);
					tretex.Dispose();
					tretex = null;
					sl[2].Cleanup();

					// Disposed and set to null here, then recreated at step 33.
					bgm[1].Dispose();
					bgm[1]=null;
					bgm[2].Dispose();
					bgm[2]=null;

					bos.Cleanup();
					bostex.Dispose();		
					bostex=null;

					scn=55;
					// Starting at 1 and taking 0.2 per call, step 55 waits about five calls.
					t1=1f;

				}
				else if(scn==55)
				{
					t1-=0.2f;
					if(t1<=0)
					{
						scn=33;
					}
				}
				else if(scn==33)
				{
					// Loads the next stage's music and textures into the slots disposed at step 4;
					// `setre(0)` is called only after `tretex` is reloaded.
					bgm[1] = new Bgm("/Application/s/6thstg.mp3");
					bgm[2] = new Bgm("/Application/s/open.mp3");
					
					tretex=new TextureInfo(new Texture2D("/Application/g/tre6.png", false),new Vector2i(8,1));
					setre(0);
					bostex=new TextureInfo(new Texture2D("/Application/g/boss6.png", false),new Vector2i(6,2));
					
					
					sl[3]=new SpriteList(bostex);

					bos = new SpriteTile()
						{
							TextureInfo=bostex,
						};
					
					
					bos.TileIndex1D=0;
					box=1200;boy=200;
					
					
					bmv=1; bmv2=1;
					bmv3=0;
					
					
					// The quad is sized to one tile of the 6x2 sheet before `CenterSprite`, so
					// centering uses the tile's pixel size.
					bos.Quad.S=bos.CalcSizeInPixels();
					
					bos.CenterSprite();
					
					box=1100;
					bos.Position=new Vector2(box,272);
					scn=5;
					bos.Pivot=new Vector2(0.5f,0.5f);
					
					// The boss goes into the new `sl[3]`, which is added to the scene only at step
					// 10.
					sl[3].AddChild(bos);
				}
				else if(scn==5)
				{
					ttl[1].TileIndex1D = 5;
					// Waits for `ck`, plays the confirm sound and moves on.
					if(ck==1)
					{
						soundPlayer[4].Play();
						
						
						scn=6;
					}
				}
				else if(scn==6)
				{
					lb.Text="";
					scn=7;
					// Resets `t1` to 1 so that step 7 can fade `sl[4]` out.
					t1=1;
				}
				else if(scn==7)
				{
					
					
					// Alpha drops by 0.1 until it falls below 0.1; step 8 then raises it again and
					// changes the `ttl` tiles while the layer is faded.
					t1-=0.1f;
					sl[4].Color= new Vector4(1,1,1,t1);
					if(t1<0.1f)scn=8;
				}
				else if(scn==8)
				{
					t1+=0.1f;
					sl[4].Color= new Vector4(1,1,1,t1);
					if(t1>0.9f){scn=9;}
					
					ttl[2].TileIndex1D = 9;
					ttl[3].TileIndex1D = 0;
				}
				else if(scn==9)
				{
					scn=10;
					ttl[1].TileIndex1D = 6;
					
					bgmPlayer.Dispose();
					bgmPlayer = null;
					// Switches to the next stage's music from `bgm[1]`, set to loop, and rebuilds
					// the font map for the intro text.
					bgmPlayer = bgm[1].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					fm.Dispose();
					
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Regular),
                                 "最終章　最大の危機？緊急事態発生、この地に追剥が現れた。これまでも色々とあったが、人的被害は皆無であった。しかし今回は女性自体が狙われる可能性が極めて高く、予断が許されない状況だ。直ちに平和を取り戻せ！　abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!?", 
                                 2048);
					lb.FontMap=fm;
					lb.Position=new Vector2(60, 480);
					lb.Text=" \n\n                                 "+
					"最終章　最大の危機？\n\n"+
					"　緊急事態発生、この地に追剥が現れた。\n"+
					"これまでも色々とあったが、人的被害は皆無であった。\n"+
					"しかし今回は女性自体が狙われる可能性が極めて高く、予断が許されない状況だ。\n"+
					"直ちに平和を取り戻せ！\n\n"+
					"　　　　　　　The lastest chapter : The greatest danger?\n"+
					"\n     A bandit has appeared on emergency outbreak.  \n"+
					"  Although there was no human damage until now, the possibility that \n"+
					"  women are aimed in this case is extremely high and the situation is \n"+
					"  not good at all. Regain peace promptly!\n  \n\n";

				}
				else if(scn==10&&ck==1)
				{
					// On confirm, `scn` returns to 0 so that a later run starts from the top.
					// `sl[3]`, `sl[0]`, `lsc` and `lwn` go back into the scene, while the text
					// layer and label are removed.
					soundPlayer[4].Play();
					op=600;
					scn=0;
					cnt=0;
					ttl[0].Scale=new Vector2(1,1);
					lb.Text="";
					fm.Dispose();
					scene.AddChild(sl[3]);
					scene.AddChild(sl[0]);
					scene.AddChild(lsc);
					scene.AddChild(lwn);
					
					scene.RemoveChild(sl[4], false);
					scene.RemoveChild(lb, false);
				}
			
		}






		public static void end3()
		{
				// This sequence has no steps 0 to 3, so it starts at step 4, whose teardown
				// matches `clear5`. Here step 55 leads to 44, which is the load step.
				if(scn==4)
				{
					sl[3].RemoveChild(bos,true);

					scene.RemoveChild(sl[3],true);





					scene.RemoveChild(sl[0], false);
					scene.RemoveChild(lsc, false);
					scene.RemoveChild(lwn, false);
					for(int ccnt=2;ccnt<5;ccnt++)
					{
						sl[2].RemoveChild(tr[ccnt],true);
						tr[ccnt].Cleanup();
					}
					for(int ccnt=7;ccnt<10;ccnt++)
					{
						sl[2].RemoveChild(tr[ccnt],true);
						tr[ccnt].Cleanup();
					}
					scene.RemoveChild(sl[2],true);
					tretex.Dispose();
					tretex = null;
					sl[2].Cleanup();

					bgm[1].Dispose();
					bgm[1]=null;
					bgm[2].Dispose();
					bgm[2]=null;

					bos.Cleanup();
					bostex.Dispose();		
					bostex=null;

					scn=55;
					t1=1f;

				}
				else if(scn==55)
				{
					t1-=0.2f;
					if(t1<=0)
					{
						scn=44;
					}
				}
				else if(scn==44)
				{
					// The high score is saved only when `sc` is strictly greater than `hsc`; an
					// equal score is not saved.
					if(sc>hsc){hsc=sc;
					saved();
					}
					
					bgm[1] = new Bgm("/Application/s/open.mp3");
					bgm[2] = new Bgm("/Application/s/bos1-2.mp3");
					
					tretex=new TextureInfo(new Texture2D("/Application/g/tre3.png", false),new Vector2i(8,4));
					setre(0);
					// A single-tile sheet, so `CalcSizeInPixels` gives the whole image size.
					bostex=new TextureInfo(new Texture2D("/Application/g/title.png", false),new Vector2i(1,1));
					
					
					sl[3]=new SpriteList(bostex);

					bos = new SpriteTile()
						{
							TextureInfo=bostex,
						};
					
					
					bos.TileIndex1D=0;
					box=480;boy=272;
					bmv=1;
					
					bmv2=1f;
					bmv3=0;
					scn=5;
					// Sets `mrmd[2]` to 1 for whatever reads it next.
					mrmd[2] = 1;
					
					
					
					bos.Quad.S=bos.CalcSizeInPixels();
					
					bos.CenterSprite();
					bos.Position=new Vector2(box,boy);
					bos.Pivot=new Vector2(0.5f,0.5f);
					
					sl[3].AddChild(bos);
				}
				else if(scn==5)
				{
					ttl[1].TileIndex1D = 5;
					if(ck==1)
					{
						soundPlayer[4].Play();
						
						
						scn=6;
					}
				}
				else if(scn==6)
				{
					lb.Text="";
					scn=7;
					t1=1;
				}
				else if(scn==7)
				{
					
					
					t1-=0.1f;
					sl[4].Color= new Vector4(1,1,1,t1);
					if(t1<0.1f)scn=8;
				}
				else if(scn==8)
				{
					t1+=0.1f;
					sl[4].Color= new Vector4(1,1,1,t1);
					if(t1>0.9f){scn=9;}
					
					// The same fade as in `clear5`, but `ttl[2]` is set to tile 14.
					ttl[2].TileIndex1D = 14;
					ttl[3].TileIndex1D = 0;
				}
				else if(scn==9)
				{
					scn=10;
					ttl[1].TileIndex1D = 5;
					
					bgmPlayer.Dispose();
					bgmPlayer = null;
					bgmPlayer = bgm[1].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					fm.Dispose();
					
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Regular),
                                 "終幕こうしてネコは役目を遂げたのだが、何だか胸騒ぎがする。しかしながら、それ以上どうすることも出来ないのであった。　ねこ：　また来るにゃ！abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!'", 
                                 2048);
					lb.FontMap=fm;
					lb.Position=new Vector2(60, 480);
					// `sc` is joined onto the text, so the score shown is the value at this step.
					lb.Text="Epilogue\n\n\n"+
						"　こうしてネコは役目を遂げたのだが、何だか胸騒ぎがする。\n"+
						"しかしながら、それ以上どうすることも出来ないのであった。\n\n"+
						"ねこ：　また来るにゃ！\n\n"+

						"     After the duties, the cat feels somewhat uneasy.\n"+
                        "  However, it cannot do anything with that alone.\n  \n"+
					    "The cat : I'll be back, mew!\n\n\n                         Your score is     "
						    +sc+".";
				}
				else if(scn==10&&ck==1)
				{
					soundPlayer[4].Play();
					// On confirm, `op` and `scn` are set to 0 and `ttl` tiles 0 to 4 are reset
					// before `InitializeTitle` runs.
					op=0;
					scn=0;
					lb.Text="";
					fm.Dispose();
					scene.AddChild(sl[3]);
					for(int cnt1=0;cnt1<5;cnt1++)ttl[cnt1].TileIndex1D = 0;
					scene.RemoveChild(lb, false);
					fm.Dispose();

					InitializeTitle();
				}
		
		}
	}


}
