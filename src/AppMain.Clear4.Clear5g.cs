/*
 * Runs two end-of-stage sequences as step machines keyed on the shared static scn, so the caller
 * must invoke them repeatedly until scn returns to 0. clear4 plays the clear jingle, fades in the
 * sl[4] overlay, and shows a result text. It then tears down the finished stage's trees, boss and
 * music and loads the next stage's assets. Finally it waits on ck to show the final-chapter intro
 * before restoring the play layers. clear5g skips the text, doing the teardown at once and loading
 * the sixth stage in one step; both use t1 as their timer.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace bridaza
{
	public partial class AppMain
	{
		/// <summary>
		/// Each call handles one state from the first if chain and then one from the second, so
		/// when state 44 sets scn to 4, the teardown runs in that same call.
		/// </summary>
		public static void clear4(){

			if(scn == 0){
				bgmPlayer.Dispose();
				bgmPlayer = null;
				// The previous player is disposed before a new one is made from bgm[4]; with Loop
				// false, the jingle plays once.
				bgmPlayer = bgm[4].CreatePlayer ();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Play ();
				bgmPlayer.Loop = false;
				ttl[2].TileIndex1D = 8;
				// ttl[2] starts at ten times its size, and state 2 shrinks it while the overlay
				// fades in.
				ttl[2].Scale = new Vector2(10,10);
				t1 = 0;
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				scene.RemoveChild(lb,false);
				scn = 1;
			}else if(scn == 1){
				scene.AddChild( sl[4] );
				ttl[0].Scale = new Vector2(2.3f,6.5f);
				sl[4].Color = new Vector4 (1.0f, 1.0f, 1.0f, 0.0f);
				scn = 2;
			}else if(scn == 2){
				// With steps of 0.1 the fade takes about ten calls; at t1 = 0.5 the alpha is 0.5
				// and ttl[2]'s scale is 10 - 5 = 5.
				t1 += 0.1f;
				sl[4].Color = new Vector4 (1.0f, 1.0f, 1.0f, t1);
				ttl[2].Scale = new Vector2(10-t1*10,10-t1*10);
				if(t1 > 0.9f){
					scn = 3;
				}
			}else if(scn == 3){
				t1 = 0;
				scn = 44;
				ttl[1].TileIndex1D = 1;
				ttl[3].TileIndex1D = 12;
				ttl[3].Scale = new Vector2(10,10);
				fm.Dispose();
				// A FontMap rasterizes just the characters in its string, so every character the
				// label shows must appear here; the old map is disposed first.
				fm = new FontMap(new Font( FontAlias.System,  24, FontStyle.Bold  ),"ねこ：カニカマにカニは入ってないにゃ。第四章クリア。次のミッションに移行します！幸運を　"+
					"abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!?'", 2048);
				lb.FontMap = fm;
				scene.AddChild( lb );
				lb.Position = new Vector2(60,480);
				lb.Text = "Result\n\n    第四章クリア。  次のミッションに移行します！幸運を！\n\nねこ：カニカマにカニは入ってないにゃ。\n\n Chapter 4 has been cleared. Shift to the next mission!. Good luck!\n\nThe cat: KANIKAMA contains no crab meat, mew.\n\n*Note: KANIKAMA is boiled crab paste, one of Japanese food.\nIt is made from other kinds of fish and only flavored like crab meat. \nAt one time, there seemed to be quite a few people who did not  \nknow the fact.";

			}else if(scn==44){
				// This step is slower: about 91 calls of 0.01 shrink ttl[3] from 10 to roughly
				// 0.9.
				t1 += 0.01f;
				ttl[3].Scale = new Vector2(10-t1*10,10-t1*10);
				if(t1 > 0.9f){
					scn = 4;
				}
			}

			if(scn == 4){

				// The boss, tree tiles tr[2..4] and tr[7..9], their list and texture, and both
				// stage tracks are released here so that state 33 can refill those slots.
				sl[3].RemoveChild(bos,true);
				scene.RemoveChild(sl[3],true);
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				for(int i = 2; i < 5; i++){
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				for(int i = 7; i < 10; i++){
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
				scn = 55;
				t1 = 1;
			}else if(scn == 55){
				// This is a short pause: t1 drops from 1 by 0.2 per call, taking about five calls.
				t1 -= 0.2f;
				if(t1 <= 0){
					scn = 33;
				}
			}else if(scn == 33){
				bgm[1] = new Bgm("/Application/s/5thstg.mp3"); 
				bgm[2] = new Bgm("/Application/s/5thbos.mp3"); 
				//プレイヤーのテクスチャを指定して初期化
				tretex = new TextureInfo(new Texture2D("/Application/g/tre5.png", false),  new Vector2i(8, 3));
				// setre(0) is called after the new tree texture has been assigned to tretex.
				setre (0);
				//ボスを初期化
				bostex = new TextureInfo(new Texture2D("/Application/g/rain.png", false),new Vector2i(1,1));
				sl[3] = new SpriteList(bostex);
				bos = new SpriteTile();
				bos.TextureInfo = bostex; 
				bos.TileIndex1D = 0;
				bos.Quad.S = bos.CalcSizeInPixels();
				bmv = 0; 
				bmv2 = 1.0f; 
				bmv3 = 0;
				bos.CenterSprite();
				box = 1100;
				bos.Position = new Vector2(box,272);
				scn = 5;
				bos.Pivot = new Vector2(0.5f, 0.5f);
				sl[3].AddChild(bos);

			}else if(scn == 5){
				ttl[1].TileIndex1D = 5;
				// The sequence waits here until ck equals 1, then plays sound 4 and moves on.
				if(ck==1){
					soundPlayer[4].Play ();
					scn = 6;
				}
			}else if(scn == 6){
				lb.Text = "";
				scn = 7;
				t1 = 1;
			}else if(scn == 7){
				// States 7 and 8 fade sl[4] out and back in, each taking about ten steps of 0.1;
				// state 8 also switches the ttl[2] and ttl[3] tiles.
				t1 -= 0.1f;
				sl[4].Color = new Vector4 (1.0f, 1.0f, 1.0f, t1);
				if(t1 < 0.1f){
					scn = 8;
				}
			}else if(scn == 8){
				t1 += 0.1f;
				sl[4].Color = new Vector4 (1.0f, 1.0f, 1.0f, t1);
				if(t1 > 0.9f){
					scn = 9;
				}
				ttl[2].TileIndex1D = 9;
				ttl[3].TileIndex1D = 0;

			}else if(scn == 9){
				scn = 10;
				ttl[1].TileIndex1D = 6;
				// The music switches to bgm[0], looping, for the chapter intro.
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[0].CreatePlayer ();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Play ();
				bgmPlayer.Loop = true;

				fm.Dispose();
				fm = new FontMap(new Font( FontAlias.System,  24, FontStyle.Bold ),"終章　ＵＭＡスコールが降り注ぐ中、伝説上の生物、龍を見た者がいるという。炎を吐くところも目撃されているらしく、流石に誰も近付こうとしないのは幸いである。被害がでないうちに撃退せよ。　"+
					"abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!", 2048);
				lb.FontMap = fm;
				lb.Position = new Vector2(60,480);
				lb.Text = "\n\n                                  終章　ＵＭＡ"+
					"\n\n　　スコールが降り注ぐ中、伝説上の生物、龍を見た者がいるという。"+
					"\n炎を吐くところも目撃されているらしく、流石に誰も近付こうとしないのは"+
					"\n幸いである。被害がでないうちに撃退せよ。\n\n" +
					"　　　　　　　　       The last chapter : UMA\n"+
					"\n     It is reported that someone has seen a legendary creature, \n"+
					"  a dragon in the squall. It sounds like the fierce vomits flame, \n"+
					"  but fortunately nobody is going to approach.\n"+
					"  Repulse it before damage is given.\n  \n\n";
						
			}else if(scn==10 && ck == 1){
				// The intro stays up until ck equals 1; then op becomes 500, scn and cnt reset,
				// the play layers return, and sl[4] and the label are removed.
				soundPlayer[4].Play ();
				op = 500;
				scn = 0;
				cnt=0;
				ttl[0].Scale = new Vector2(1,1);
				lb.Text = "";
				fm.Dispose ();
				scene.AddChild( sl[3] );
				scene.AddChild( sl[0] );
				scene.AddChild( lsc );
				scene.AddChild( lwn );
				scene.RemoveChild(sl[4],false);
				scene.RemoveChild( lb, false );
			}




		}
		/// <summary>
		/// clear5g does the layer swap and the stage teardown together in its first state, with no
		/// result text and no wait for ck.
		/// </summary>
		public static void clear5g(){
			if (scn == 0) {
				ttl[2].TileIndex1D = 0;
				cd.Scale = new  Vector2(1,1);
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				scene.RemoveChild(lb,false);
				scene.AddChild( sl[4] );
				ttl[0].TileIndex1D = 0;
				ttl[1].TileIndex1D = 1;
				ttl[3].TileIndex1D = 0;

				sl[3].RemoveChild(bos,true);
				scene.RemoveChild(sl[3],true);
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				for(int i = 2; i < 5; i++){
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				for(int i = 7; i < 10; i++){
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
				scn = 55;
				t1 = 1;
			}else if(scn == 55){
				t1 -= 0.2f;
				if(t1 <= 0){
					scn = 33;
					// The sound plays once, on the call where the pause ends.
					soundPlayer[4].Play();
				}
			}else if(scn == 33){
				bgm[1] = new Bgm("/Application/s/6thstg.mp3");
				bgm[2] = new Bgm("/Application/s/open.mp3");


				//プレイヤーのテクスチャを指定して初期化
				string treimg = "tre2g2.png";
				// An odd mrmd[3] picks treg2.png and an even one picks tre2g2.png; both are cut
				// into 8 by 4 tiles.
				if (mrmd [3] % 2 != 0){treimg = "treg2.png";}
				tretex = new TextureInfo(new Texture2D("/Application/g/"+treimg, false), 

					new Vector2i(8, 4));
				setre (0);
				//ボスを初期化
				bostex = new TextureInfo(new Texture2D("/Application/g/boss6.png", false),new Vector2i(6,2));
				sl[3] = new SpriteList(bostex);
				bos = new SpriteTile();
				bos.TextureInfo = bostex; 
				bos.TileIndex1D = 0;
				box = 1200;
				boy = 200;
				bmv = 1;
				bmv2 = 1.0f;
				bmv3 = 0;
				bos.Quad.S = bos.CalcSizeInPixels();
				bos.CenterSprite();
				box = 1100;
				bos.Position = new Vector2(box,272);
				// Everything finishes in this one call: op becomes 600, cnt and scn reset, bgm[1]
				// starts looping, and the play layers are added back.
				op = 600;
				cnt=0;
				scn=0;
				bos.Pivot = new Vector2(0.5f, 0.5f);
				sl[3].AddChild(bos);
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[1].CreatePlayer ();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Play ();
				bgmPlayer.Loop = true;

				scene.AddChild( sl[3] );
				scene.AddChild( sl[0] );
				scene.AddChild( lsc );
				scene.AddChild( lwn );
				scene.RemoveChild(sl[4],false);
			}
		}
	}
}
