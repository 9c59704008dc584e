/*
 * Runs the between-chapter sequences as per-frame state machines keyed on the shared counter scn,
 * with t1 as the fade timer. clear3 shows the chapter 3 result, tears down the old trees, boss and
 * music, and loads the chapter 4 assets. It then shows the chapter 4 intro text and waits for ck
 * to become 1 before restoring the gameplay layers. clear4g makes the same asset swap toward the
 * fifth-stage files with no text or input wait. Both start from scn 0, end with scn back at 0 and
 * advance only a step or so per call, so they must be called every frame.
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
		//クリア時の
		public static void clear3()
		{
			// scn 0 starts the non-looping bgm[4] jingle and hides the gameplay layers and label;
			// cleanup is off so scn 10 can add them back.
			if(scn==0){
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[4].CreatePlayer();
				bgmPlayer.Volume = 1;
				bgmPlayer.Play();
				bgmPlayer.Loop = false;
				ttl[2].TileIndex1D = 8;
				ttl[2].Scale = new Vector2(10.0f,10.0f);
				t1=0;
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				scene.RemoveChild(lb,false);
				scn = 1;
			}else if(scn==1){
				scene.AddChild(sl[4]);
				ttl[0].Scale = new Vector2(2.3f,6.5f);
				// sl[4] starts fully transparent so scn 2 can fade it in.
				sl[4].Color = new Vector4(1.0f,1.0f,1.0f,0);
				scn=2;
			}else if(scn==2){
				t1+=0.1f;
				sl[4].Color = new Vector4(1.0f,1.0f,1.0f,t1);
				// Scale falls as alpha rises: at t1 = 0.5, ttl[2] is drawn at 5x with alpha 0.5,
				// and the step ends once t1 passes 0.9.
				ttl[2].Scale = new Vector2(10-t1*10,10-t1*10);
				if(t1>0.9f){
					scn=3;
				}
			}else if(scn==3){ //result
				t1=0;
				scn=44;
				ttl[1].TileIndex1D = 1;
				ttl[3].TileIndex1D = 12;
				ttl[3].Scale = new Vector2(10.0f,10.0f);
				fm.Dispose();
				// The FontMap holds glyphs only for the characters in its string, so every
				// character of the label text must appear there.
				fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "ねこ：こっちの水は塩っぱいぞっとにゃ･･･" + "第三章クリア。次のミッションに移行します！幸運を　abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!?'", 2048);
				lb.FontMap = fm;
				scene.AddChild(lb);
				lb.Position = new Vector2(60.0f,480.0f);
				lb.Text = "Result"+
					"\n\n"+
					"    第三章クリア。  次のミッションに移行します！幸運を！\n\n"+
					"ねこ：こっちの水は塩っぱいぞっとにゃ･･･\n\n" +
					" Chapter 3 has been cleared. Shift to the next mission!. Good luck!\n\n"+
					"The cat: The water is solty here, mew...\n\n"+
					"*Note: There is a line 'Come here, the water is sweet here.' \n"+
					"in one of Japanese traditional songs about fireflies. \n"+
					"Maybe the cat wanted to say 'It has gone because of the seawater.'\n";
			}else if(scn==44){
				// At 0.01 per call, the ttl[3] zoom takes about ten times as many frames as the
				// scn 2 fade.
				t1+=0.01f;
				ttl[3].Scale = new Vector2(10-t1*10,10-t1*10);
				if(t1>0.9f){
					scn=4;
				}
			}
			// These are separate ifs, not else-if, so when scn 44 sets scn to 4 the teardown runs
			// in the same call.
			if(scn==4){
				sl[3].RemoveChild(bos,true);
				scene.RemoveChild(sl[3],true);
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				
				// Trees 2 to 4 and 7 to 9 and the boss are detached before tretex and bostex are
				// disposed.
				for(int i = 2;i< 5;i++){
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				};
				for(int i = 7;i< 10;i++){
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				scene.RemoveChild(sl[2],true);
				tretex.Dispose();
				tretex = null;
				sl[2].Cleanup();
				// Zeroes the 50 entries of tbx, tby, tbz and tbr so chapter 3 values do not carry
				// into the next stage.
				for(int i = 0;i<50;i++){
					tbx[i] = 0;
					tby[i] = 0;
					tbz[i] = 0;
					tbr[i] = 0;
				}
				bgm[1].Dispose();
				bgm[1] = null;
				bgm[2].Dispose();
				bgm[2] = null;
				bos.Cleanup();
				bostex.Dispose();
				bostex = null;
				scn=55;
				t1=1.0f;
				return;
			}
			if(scn==55){
				// Short pause: t1 falls from 1.0 by 0.2 per call before loading starts.
				t1-=0.2f;
				if(t1<=0.0f){
					scn=33;
					return;
				}
			}
			if(scn==33){
				// Reloads bgm[1] and bgm[2], disposed in scn 4, and cuts the tree sheet into 8 by
				// 4 tiles and the boss sheet into 5 by 1.
				bgm[1] = new Bgm ("/Application/s/4thstg.mp3");
				bgm[2] = new Bgm ("/Application/s/3rdbos.mp3");
				tretex = new TextureInfo (new Texture2D ("/Application/g/tre4.png", false), new Vector2i(8,4));
				setre(0);
				bostex = new TextureInfo (new Texture2D ("/Application/g/boss2.png", false), new Vector2i(5,1));
				sl[3] = new SpriteList(bostex);
				bos = new SpriteTile()
				{
					TextureInfo = bostex,
				};
				bos.TileIndex1D = 0;
				box = 1130.0f;
				boy = 272.0f;
				// Quad size is taken from the tile before CenterSprite, which centres by that
				// size.
				bos.Quad.S = bos.CalcSizeInPixels ();
				bmv=1;
				bmv2=1.0f;
				bmv3=0;
				bos.CenterSprite();
				box = 1100.0f;
				bos.Position = new Vector2 (box, boy);
				scn=5;
				bos.Pivot = new Vector2(0.5f,0.5f);
				sl[3].AddChild(bos);
				
				bg.Color = new Vector4(0.1f,0.1f,0.1f,1.0f);
				cd.Color = new Vector4(0.1f,0.1f,0.5f,1.0f);
				sl[1].Color = new Vector4(0.1f,0.1f,0.3f,1.0f);
				sl[2].Color = new Vector4(0.1f,0.1f,0.5f,1.0f);
				
				return;
			}
			if(scn==5){
				ttl[1].TileIndex1D = 5;
				// Until ck is 1, each call only keeps ttl[1] on tile 5.
				if(ck==1){
					soundPlayer[4].Play();
					scn=6;
					return;
				}
			}
			if(scn==6){
				lb.Text = "";
				scn=7;
				t1=1.0f;
				return;
			}
			// scn 7 and 8 fade sl[4] below 0.1 and back above 0.9 before the intro text appears.
			if(scn==7){
				t1-=0.1f;
				sl[4].Color = new Vector4(1.0f,1.0f,1.0f,t1);
				if(t1<0.1f){
					scn=8;
					return;
				}
			}
			if(scn==8){
				t1+=0.1f;
				sl[4].Color = new Vector4(1.0f,1.0f,1.0f,t1);
				if(t1>0.9f){
					scn=9;
				}
				ttl[2].TileIndex1D = 9;
				ttl[3].TileIndex1D = 0;
				return;
			}
			if(scn==9){
				scn=10;
				ttl[1].TileIndex1D = 6;
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[0].CreatePlayer();
				bgmPlayer.Volume = 1;
				bgmPlayer.Play();
				bgmPlayer.Loop = true;
				fm.Dispose();
				fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "第四章　狩猟とある人気食品の材料が尽きようとしている。" +
				                    	"それはそれで仕方が無いのだが、早朝にその食材となる巨大生物が現れるとの情報が入った。出来ることはあるのだ、是非ともそれをゲットしてきたまえ。　" + 
				                        "abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!'", 2048);
				lb.FontMap = fm;
				lb.Position = new Vector2(60.0f,480.0f);
				lb.Text = "\n\n"+
					"                                  第四章　狩猟" +
					"\n\n　　"+
					"とある人気食品の材料が尽きようとしている。" +
					"\n"+
					"それはそれで仕方が無いのだが、早朝にその食材となる巨大生物が現れるとの" +
					"\n"+
					"情報が入った。出来ることはあるのだ、是非ともそれをゲットしてきたまえ。" +
					"\n\n" +
					"　　　　　　　　       Chapter 4 : Hunting"+
					"\n\n" +
					"     Materials of the popular food are going to run out. " +
					"\n" +
					"  It looks like there is no help, but information about the huge " +
					"\n" +
					"  creature in the early morning could became the ingredients." +
					"\n" +
					"  Let's go get them." +
					"\n" +
					"  \n\n";
				
				return;
			}
	  		if(scn==10){
				// On ck 1, the gameplay layers return, sl[4] and lb are hidden, and bgm[1] loops;
				// scn resets to 0 for the next clear.
				if(ck==1){
					soundPlayer[4].Play();
					op=400;
					scn=0;
					cnt=0;
	  				ttl[0].Scale = new Vector2(1.0f,1.0f);
					lb.Text = "";
					fm.Dispose();
					bgmPlayer.Stop();
	  				bgmPlayer.Dispose();
					bgmPlayer = null;
					bgmPlayer = bgm[1].CreatePlayer();
					bgmPlayer.Volume = 1;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					scene.AddChild(sl[3]);
					scene.AddChild(sl[0]);
					scene.AddChild(lsc);
					scene.AddChild(lwn);
					scene.RemoveChild(sl[4],false);
					scene.RemoveChild(lb,false);
				}
			}
		}
		
		//クリア時の
		public static void clear4g()
		{
			// Does in one call what clear3 spreads over scn 0 to 4, without the result screen or
			// the tb array reset.
			if(scn==0){
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[0].CreatePlayer();
				bgmPlayer.Volume = 1;
				bgmPlayer.Play();
				bgmPlayer.Loop = true;
				ttl[2].TileIndex1D = 0;
				
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				scene.RemoveChild(lb,false);
				scene.AddChild(sl[4]);
				ttl[0].TileIndex1D = 0;
				ttl[1].TileIndex1D = 1;
				ttl[3].TileIndex1D = 0;
				
				sl[3].RemoveChild(bos,true);
				scene.RemoveChild(sl[3],true);
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				
				for(int i = 2;i< 5;i++){
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				};
				for(int i = 7;i< 10;i++){
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				scene.RemoveChild(sl[2],true);
				tretex.Dispose();
				tretex = null;
				sl[2].Cleanup();
				bgm[1].Dispose();
				bgm[1] = null;
				bgm[2].Dispose();
				bgm[2] = null;
				bos.Cleanup();
				bostex.Dispose();
				bostex = null;
				scn=55;
				t1=1.0f;
				return;
			}
			if(scn==55){
				t1-=0.2f;
				if(t1<=0.0f){
					scn=33;
					// The sound marks the end of the pause in place of clear3's input wait.
					soundPlayer[4].Play();
					return;
				}
			}
			if(scn==33){
				bgm[1] = new Bgm ("/Application/s/5thstg.mp3");
				bgm[2] = new Bgm ("/Application/s/5thbos.mp3");
				tretex = new TextureInfo (new Texture2D ("/Application/g/tre5g.png", false), new Vector2i(8,4));
				setre(0);
				bostex = new TextureInfo (new Texture2D ("/Application/g/rain.png", false), new Vector2i(1,1));
				sl[3] = new SpriteList(bostex);
				bos = new SpriteTile()
				{
					TextureInfo = bostex,
				};
				bos.TileIndex1D = 0;
				bos.Quad.S = bos.CalcSizeInPixels ();
				bmv=0;
				bmv2=1.0f;
				bmv3=0;
				bos.CenterSprite();
				box = 1100.0f;
				bos.Position = new Vector2 (box, 272.0f);
				// Restores the gameplay layers in this same step, setting op to 500 and scn to 0
				// with no intro text.
				op = 500;
				cnt=0;
				scn=0;
				bos.Pivot = new Vector2(0.5f,0.5f);
				sl[3].AddChild(bos);
				scene.AddChild(sl[3]);
				scene.AddChild(sl[0]);
				scene.AddChild(lsc);
				scene.AddChild(lwn);
				scene.RemoveChild(sl[4],false);
				return;
			}
		}
   }
}
