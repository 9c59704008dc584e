/*
 * Runs the between-chapter sequences as step-by-step state machines: each call to clear1, clear6
 * or end1 advances one step, chosen by the shared static scn, with t1 as the fade and zoom timer
 * and ck as the confirm input. clear1 shows the chapter 1 result, releases that chapter's boss,
 * tree and music resources, and loads chapter 2's assets. It then shows the chapter 2 briefing and
 * waits for confirmation before putting the gameplay layers back. clear6 shows the final result
 * with the score and stops at scn 4, which is the state end1 starts from. end1 does the same
 * teardown, saves progress and loads the title assets, then shows the epilogue and returns to the
 * title.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
	public partial class AppMain
	{
		// 1章クリア時の挙動

	public static void clear1()
		{
		// The gameplay layers are removed without cleanup because they are added back in the scn
		// 10 step; the result music replaces the current player and does not loop.
		if      (scn == 0 ){ bgmPlayer.Dispose();bgmPlayer=null; bgmPlayer=bgm[4].CreatePlayer();bgmPlayer.Volume=1;bgmPlayer.Play(); bgmPlayer.Loop= false;
		
			// ttl[2] starts at scale 10 so the next steps can zoom it down while sl[4] fades in.
			ttl[2].TileIndex1D=8; ttl[2].Scale= new Vector2 (10,10);
			t1=0;
             scene.RemoveChild(sl[0],false);scene.RemoveChild(lsc,false);scene.RemoveChild(lwn,false);scene.RemoveChild(lb,false);
		scn=1;
			
	}else if(scn == 1 ){ scene.AddChild(sl[4]);ttl[0].Scale= new Vector2(2.3f,6.5f);
			
						 sl[4].Color=new Vector4(1.0f,1.0f,1.0f,0.0f);
	// Each call adds 0.1 to t1 and uses it as both alpha and zoom factor; t1 passes 0.9 after
	// about nine or ten calls, leaving ttl[2] near scale 0 and sl[4] almost opaque.
	scn=2; }else if(scn== 2){ t1+=0.1f; sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);
		ttl[2].Scale= new Vector2 (10-t1*10,10-t1*10);
		
		if(t1>0.9){ scn=3;
			
			}
	}else if(scn == 3){    t1=0; scn=44;
		// ttl[3] is prepared at scale 10 for the slower zoom in state 44.
		ttl[1].TileIndex1D=1;ttl[3].TileIndex1D=12;
		ttl[3].Scale= new Vector2 (10,10);
			// A FontMap only renders the characters in the string it was built from, so the label
			// text below must draw its characters from this string.
			fm.Dispose();
            fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "ねこ：あれは本当に日焼けなのかにゃ？第一章クリア。次のミッションに移行します！幸運を\u3000abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!?", 2048);
             lb.FontMap=fm;
            scene.AddChild(lb);
		lb.Position= new Vector2(60,480);
		lb.Text="Result\n\n\n    第一章クリア。\n  次のミッションに移行します！幸運を！\n\nねこ：あれは本当に日焼けなのかにゃ？\n\n     Chapter 1 has been cleared.\n   Shift to the next mission!. Good luck!\n\nThe cat: Are those really sunburnt...? mew?";
	}else if(scn ==44 ){ t1+=0.01f;   ttl[3].Scale= new Vector2 (10-t1*10,10-t1*10);
                        if(t1>0.9){	scn=4;}
        
	}
		// This is a separate if rather than else if, so the teardown runs in the same call that
		// state 44 reaches 4. Passing true cleans up the chapter's boss sprite and trees tr[2..4]
		// and tr[7..9].
		if(scn == 4 ){sl[3].RemoveChild(bos,true);
						scene.RemoveChild(sl[3],true);
						scene.RemoveChild(sl[0],false);scene.RemoveChild(lsc,false);scene.RemoveChild(lwn,false);
             for (int i = 2; i < 5; i++) {
             sl[2].RemoveChild(tr[i],true); tr[i].Cleanup();
             }
             for (int i = 7; i < 10; i++) {
             sl[2].RemoveChild(tr[i],true); tr[i].Cleanup();
             }
             // tretex and bostex are disposed and set to null so they can be reloaded with the
             // next chapter's images in state 33.
             scene.RemoveChild(sl[2],true); tretex.Dispose(); tretex=null;sl[2].Cleanup();

						bgm[1].Dispose(); bgm[1]=null;
							bgm[2].Dispose(); bgm[2]=null;
						bos.Cleanup();
						bostex.Dispose(); bostex=null;
                        // With t1 at 1 and a step of 0.2, state 55 waits about five calls before
                        // loading.
                        scn=55;t1=1;
						}
		else if(scn == 55){t1-=0.2f; if(t1<=0){scn=33;}
			}
		else if(scn== 33){ //次へ

			// These replace the music and textures released in state 4; setre(0) runs only after
			// tretex holds the new tree texture.
			bgm[1] = new Bgm("/Application/s/2ndstg.mp3");
			bgm[2] = new Bgm("/Application/s/2ndboss.mp3");

			tretex = new TextureInfo(new Texture2D("/Application/g/tre2.png",false),new Vector2i(8,4));
			setre(0);

			bostex = new TextureInfo(new Texture2D("/Application/g/boss3.png",false),new Vector2i(6,2));
			sl[3] = new SpriteList(bostex);
			bos = new SpriteTile();bos.TextureInfo = bostex; bos.TileIndex1D=0; bmv=1;bmv2=1;bmv3=0;
			bos.Quad.S = bos.CalcSizeInPixels();
			 bos.CenterSprite();
			// The boss starts at x 1100, with pivot and center set so that scaling and rotation
			// work around its middle.
			box=1100;bos.Position= new Vector2(box,272);
			scn=5;bos.Pivot = new Vector2(0.5f,0.5f);
			sl[3].AddChild(bos);
		}else if(scn == 5 ){ttl[1].TileIndex1D=5;
		// The chapter result stays on screen until ck is 1.
		if(ck == 1){ 
		    	soundPlayer[4].Play();
                    scn=6;}
		}else if(scn == 6 ){
						// States 7 and 8 fade sl[4] out to below 0.1 alpha and back in, swapping
						// the title tiles while it is faded.
						lb.Text="";
						scn=7;t1=1f;
						}
		else if(scn==7){t1-=0.1f;sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);
						if(t1<0.1f){ scn=8;  }}
		else if(scn ==8){t1+=0.1f;sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);if(t1>0.9){ scn=9;}
						ttl[2].TileIndex1D=9; ttl[3].TileIndex1D=0;}
		else if(scn ==9 ){scn=10; ttl[1].TileIndex1D=6;
		// The chapter 2 briefing plays bgm[0] on loop.
		bgmPlayer.Dispose();bgmPlayer=null; bgmPlayer=bgm[0].CreatePlayer();bgmPlayer.Volume=1;bgmPlayer.Play(); bgmPlayer.Loop= true;
			fm.Dispose();
            fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "第二章\u3000珍しい色とある鳥のような色をした生物が浮遊しているという。夕暮れ時に現れるが、その姿を間近で見た者は誰もいない。出来るだけ接近してその正体を探るのだ。\u3000abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!", 2048);
             lb.FontMap=fm;
			lb.Position= new Vector2(60,480);
		lb.Text="\n\n                                  第二章\u3000珍しい色\n\n\u3000\u3000とある鳥のような色をした生物が浮遊しているという。\n  夕暮れ時に現れるが、その姿を間近で見た者は誰もいない。\n  出来るだけ接近してその正体を探るのだ。\n\n\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000   Chapter 2 : The rare colored\n\n     It is said there is a creature colored such as a kind of birds.\n  The figure appears at dusk, and has been watched only in \n  a long distance. Investigate it in close proximity.\n  \n\n";
					}
		else if(scn==10 ){
		if(ck == 1){ 
		    	// On confirmation, scn returns to 0 for gameplay, and the layers removed in state
		    	// 0 are added back along with the new sl[3].
		    	soundPlayer[4].Play();op=200;
			scn=0; cnt=0; ttl[0].Scale= new Vector2(1,1);
			lb.Text=""; fm.Dispose();scene.AddChild(sl[3]);scene.AddChild(sl[0]);scene.AddChild(lsc);
			scene.AddChild(lwn);
			scene.RemoveChild(sl[4],false); scene.RemoveChild(lb,false);
			
	}
		}
		
	}
		/// <summary>
		/// Repeats clear1's result intro for the last chapter, adding the score sc to the text. It
		/// does no teardown and leaves scn at 4 with op 41 once the zoom ends.
		/// </summary>
		public static void clear6()
		{
		
	if      (scn == 0 ){ bgmPlayer.Dispose();bgmPlayer=null; bgmPlayer=bgm[4].CreatePlayer();bgmPlayer.Volume=1;bgmPlayer.Play(); bgmPlayer.Loop= false;
		
			ttl[2].TileIndex1D=8; ttl[2].Scale= new Vector2 (10,10);
			t1=0;
             scene.RemoveChild(sl[0],false);scene.RemoveChild(lsc,false);scene.RemoveChild(lwn,false);scene.RemoveChild(lb,false);
		scn=1;
			
	}else if(scn == 1 ){ scene.AddChild(sl[4]);ttl[0].Scale= new Vector2(2.3f,6.5f);
						 sl[4].Color=new Vector4(1.0f,1.0f,1.0f,0.0f);
	scn=2; }else if(scn== 2){ t1+=0.1f; sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);
		ttl[2].Scale= new Vector2 (10-t1*10,10-t1*10);
		if(t1>0.9){ scn=3;
			
			}
	}else if(scn == 3){    t1=0; scn=44;
		ttl[1].TileIndex1D=1;ttl[3].TileIndex1D=12;
		ttl[3].Scale= new Vector2 (10,10);
			fm.Dispose();
            fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "ねこ：追剥って、他ならぬボクのことだったのか？にゃ！ついに全てのミッションが終了しました。お疲れ様でした！\u3000abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!", 2048);
             lb.FontMap=fm;
            scene.AddChild(lb);
		lb.Position= new Vector2(60,480);
		// sc is converted to text here, which is why the digits are included in the font map
		// string.
		lb.Text="Result\n\n\n    ついに全てのミッションが終了しました。お疲れ様でした！\n\nねこ：追剥って、他ならぬボクのことだったのか？にゃ！\n\n\n     Finally all missions have been finished. Thank you!   \n\nThe cat: There is no bandit here, but it semms I am the one, mew!\n\n\n                         Your score is     "+sc+".";
	}else if(scn ==44 ){ t1+=0.01f;   ttl[3].Scale= new Vector2 (10-t1*10,10-t1*10);
                        if(t1>0.9){	scn=4;op=41;}
        
	}
	}
		/// <summary>
		/// Continues from scn 4 after clear6, releasing the last chapter's resources and loading
		/// the title screen's assets instead of a next chapter.
		/// </summary>
		public static void end1()
		{if(scn == 4 ){sl[3].RemoveChild(bos,true);
						scene.RemoveChild(sl[3],true);
						scene.RemoveChild(sl[0],false);scene.RemoveChild(lsc,false);scene.RemoveChild(lwn,false);
             for (int i = 2; i < 5; i++) {
             sl[2].RemoveChild(tr[i],true); tr[i].Cleanup();
             }
             for (int i = 7; i < 10; i++) {
             sl[2].RemoveChild(tr[i],true); tr[i].Cleanup();
             }
             scene.RemoveChild(sl[2],true); tretex.Dispose(); tretex=null;sl[2].Cleanup();
						bos.Cleanup();
						bostex.Dispose(); bostex=null;
		
						bgm[1].Dispose(); bgm[1]=null;
							bgm[2].Dispose(); bgm[2]=null;
                        scn=55;t1=1;
						} 
		else if(scn == 55){t1-=0.2f; if(t1<=0){scn=44;}
			}
		else if(scn== 44){ 
		// The first completion sets mrmd[3] and saves, also storing a higher score. Later
		// completions save only on a new high score; with mrmd[3] 1, hsc 500 and sc 300, nothing
		// is saved.
		if(mrmd[3]==0 && sc>hsc){mrmd[3]=1;hsc=sc;saved();}else if( mrmd[3]==0){mrmd[3]=1;saved();
			}else if( sc>hsc){ hsc=sc;saved();}
		bgm[1] = new Bgm("/Application/s/open.mp3");
			bgm[2] = new Bgm("/Application/s/bos1-2.mp3");

			tretex = new TextureInfo(new Texture2D("/Application/g/tre3.png",false),new Vector2i(8,4));
			setre(0);
			
			// The boss slot is reused for a single-tile title image centred at 480,272, and
			// mrmd[2] is set to 1.
			bostex = new TextureInfo(new Texture2D("/Application/g/title.png",false),new Vector2i(1,1));
			sl[3] = new SpriteList(bostex);
			bos = new SpriteTile();bos.TextureInfo = bostex; bos.TileIndex1D=0; 
			box=480;boy=272;bmv=1;bmv2=1;bmv3=0;
			scn=5;mrmd[2] = 1;
			bos.Quad.S = bos.CalcSizeInPixels();
			 bos.CenterSprite();bos.Position= new Vector2(box,boy);
			 bos.Pivot = new Vector2(0.5f,0.5f);
			sl[3].AddChild(bos);
		}else if(scn == 5 ){ttl[1].TileIndex1D=5;
		if(ck == 1){ 
		    	soundPlayer[4].Play();
                    scn=6;}
		}else if(scn == 6 ){
						lb.Text="";
						scn=7;t1=1f;
						}
		else if(scn==7){t1-=0.1f;sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);
						if(t1<0.1f){ scn=8;  }}
		else if(scn ==8){t1+=0.1f;sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);if(t1>0.9){ scn=9;}
						ttl[2].TileIndex1D=15; ttl[3].TileIndex1D=0;}
		else if(scn ==9 ){scn=10; ttl[1].TileIndex1D=5;
		// The epilogue loops the newly loaded bgm[1].
		bgmPlayer.Dispose();bgmPlayer=null; bgmPlayer=bgm[1].CreatePlayer();bgmPlayer.Volume=1;bgmPlayer.Play(); bgmPlayer.Loop= true;
			fm.Dispose();
            fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "終幕結局、それは一人きりの海を満喫したかった女性の虚言であった。彼女の処分は厳重注意だけで済んだのだが猫は何かに目覚めてしまった。\u3000それについては、Ｆｒｅｅ\u3000Ｐｌａｙモードにて。ねこ：\u3000紳士諸君、これからが本番にゃ！abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!'", 2048);
             lb.FontMap=fm;
			lb.Position= new Vector2(60,480);
		lb.Text="Epilogue\n\n\n\u3000結局、それは一人きりの海を満喫したかった女性の虚言であった。\n彼女の処分は厳重注意だけで済んだのだが、猫は何かに目覚めてしまった。\nそれについては、Ｆｒｅｅ\u3000Ｐｌａｙモードにて。\n\nねこ：\u3000紳士諸君、これからが本番にゃ！\n\n     It was only a falsehood of the women who wanted to enjoy \n  the sea alone. She got off with only a reprimand this time.\n  But the cat has awakened something great inside itself.\n  Select 'Free Play' mode and see what is going on.\n\nThe cat : Gentlemen, it's Show time, mew!";
					}
		else if(scn==10 ){
		if(ck == 1){ 
		    	soundPlayer[4].Play();
					// On confirmation, op and scn go back to 0, all five title tiles reset to 0,
					// and InitializeTitle rebuilds the title screen.
					op=0;
					scn=0; 
					lb.Text=""; fm.Dispose();scene.AddChild(sl[3]);for(int i=0;i<5;i++){ ttl[i].TileIndex1D=0;}
					
					scene.RemoveChild(lb,false); fm.Dispose();InitializeTitle();
					
					
	}
		}
		
	}
		
	}
}
