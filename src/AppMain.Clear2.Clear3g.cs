/*
 * Two per-frame state machines move the game from one chapter to the next, both driven by the
 * shared static counter scn and the fade value t1. Each call advances at most a step or two, so
 * they must be called once per frame until they finish. clear2 plays a result jingle, fades sl[4]
 * in, and shows the Chapter 2 result text. It then tears down and reloads the stage assets, shows
 * the Chapter 3 intro, and on ck equal to 1 restores the play layers. clear3g does the same
 * teardown and reload in three steps with no text and returns straight to play.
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
		//ページ終了時の物置
		public static void clear2()	//二章クリア
		{
			// Runs once: switches music to the non-looping bgm[4] and zeroes t1 so the scn 2 fade
			// starts from transparent.
			if(scn==0)				//まずbgmとかちぇんじだよ
			{
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[4].CreatePlayer ();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Play();
				bgmPlayer.Loop=false;
				ttl[2].TileIndex1D=8;
				ttl[2].Scale=new Vector2(10.0f,10.0f);
				t1=0.0f;
				// The false argument leaves these nodes intact, so lb can be re-added at scn 3 and
				// the others at scn 10.
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				scene.RemoveChild(lb,false);
				scn = 1;
			}
			else if(scn==1)
			{
				scene.AddChild(sl[4]);
				ttl[0].Scale=new Vector2(2.3f,6.5f);
				sl[4].Color=new Vector4(1.0f,1.0f,1.0f,0.0f);
				scn=2;
			}
			else if(scn==2)
			{
				// t1 rises 0.1 per frame, so after about ten frames it passes 0.9. By then sl[4]
				// is nearly opaque and the ttl[2] scale has shrunk from 10 to about 1.
				t1+=0.1f;
				sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);
				ttl[2].Scale=new Vector2(10.0f-t1*10.0f,10.0f-t1*10.0f);
				if(t1>0.9f)
				{
					scn=3;
				}
			}
			else if(scn==3)
			{
				t1=0;
				// Goes to 44, not 4, so ttl[3] shrinks before the teardown.
				scn=44;
				ttl[1].TileIndex1D=1;
				ttl[3].TileIndex1D=12;
				ttl[3].Scale=new Vector2(10.0f,10.0f);
				// The old FontMap is disposed before replacement, and the new one is built from
				// the characters the text below uses.
				fm.Dispose();
				fm = new FontMap (new Font (FontAlias.System, 24, FontStyle.Bold),
					"ねこ：あれはフグイスだにゃ！第二章クリア。次のミッションに移行します！幸運を　abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!?",
					2048);
				lb.FontMap = fm;
				scene.AddChild(lb);
				lb.Position= new Vector2(60.0f, 480.0f);
				lb.Text="Result\n\n    第二章クリア。  次のミッションに移行します！幸運を！\n\nねこ：あれはフグイスだにゃ！\n\n Chapter 2 has been cleared. Shift to the next mission!. Good luck!\n\nThe cat: That must be a FUGUISU, mew.\n\n*Note: FUGUISU is only a coined word in this game.FUGU means a \npufferfish in Japanese and UGUISU means a green kind of \nnightingales. The cat just played a word game. Mind you, do not \ntalk about it to japanese people. Maybe most of them will be lost.";

			}
			else if(scn==44)
			{
				// A step of 0.01 takes about 91 frames to pass 0.9.
				t1+=0.01f;
				ttl[3].Scale=new Vector2(10.0f-t1*10.0f,10.0f-t1*10.0f);
				if(t1>0.9f)
				{
					scn=4;
				}
			}
			// This is a separate if, not else-if, so the teardown runs in the same call in which
			// scn 44 sets scn to 4.
			if(scn==4)
			{
				// Teardown frees the boss, tr entries 2 to 4 and 7 to 9, tretex, bostex, bgm[1]
				// and bgm[2]. It must run before scn 33, which assigns new objects to these same
				// fields.
				sl [3].RemoveChild (bos,true);
				scene.RemoveChild (sl [3],true);
				scene.RemoveChild (sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				for(int i=2;i<5;i++)
				{
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				for(int i=7;i<10;i++)
				{
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				scene.RemoveChild (sl [2],true);
				tretex.Dispose ();
				tretex=null;
				sl[2].Cleanup();
				bgm[1].Dispose ();
				bgm[1]=null;
				bgm[2].Dispose ();
				bgm[2]=null;
				bos.Cleanup();
				bostex.Dispose ();
				bostex = null;
				// At scn 55, t1 drops by 0.2 per frame from 1.0, waiting about five frames before
				// the reload.
				scn=55;
				t1=1.0f;
			}else{
				if(scn==55)
				{
					t1-=0.2f;
					if(t1<=0)
					{
						scn=33;
					}
				}
				else if(scn==33)
				{
					
					// Loads the Chapter 3 assets into the freed slots. tretex is assigned before
					// setre(0) is called, and the boss sheet is cut as a 4 by 2 grid and placed at
					// x 1100, y 272.
					bgm[1] = new Bgm("/Application/s/3rdst.mp3");
					bgm[2] = new Bgm("/Application/s/4thbos.mp3");
					tretex=new TextureInfo(new Texture2D("/Application/g/tre.png", false),new Vector2i(8,4));
					setre(0);
					bostex = new TextureInfo(new Texture2D("/Application/g/boss4.png",false),new Vector2i(4,2));
					sl[3] = new SpriteList(bostex);					//ボス
					bos=new SpriteTile();
					bos.TextureInfo=bostex;
					bos.TileIndex1D=0;
					bos.Quad.S=bos.CalcSizeInPixels();
					bos.CenterSprite();
					box=1100;
					bos.Position=new Vector2(box,272.0f);
					scn=5;
					bos.Pivot=new Vector2(0.5f,0.5f);
					sl[3].AddChild(bos);
					bg.Color=new Vector4(1.0f,0.5f,0.0f,0.2f);
					cd.Color=new Vector4(1.0f,0.5f,0.0f,1.0f);
					sl[1].Color=new Vector4(1.0f,0.2f,0.0f,0.2f);
					sl[2].Color=new Vector4(1.0f,0.5f,0.2f,1.0f);
				}
				else if(scn==5)
				{
					ttl[1].TileIndex1D=5;
					// Waits until ck equals 1, then plays soundPlayer[4] once.
					if(ck==1)
					{
						soundPlayer[4].Play();
						scn=6;
					}
				}
				else if(scn==6)
				{
					// Clearing the text and setting t1 to 1 starts scn 7, which fades sl[4] out,
					// and then scn 8, which fades it back in, each in about ten frames.
					lb.Text = "";
					scn = 7;
					t1=1.0f;
				}
				else if(scn==7)
				{
					t1-=0.1f;
					sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);
					if(t1<0.1f)
					{scn=8;}
				}
				else if(scn==8)
				{
					t1+=0.1f;
					sl[4].Color=new Vector4(1.0f,1.0f,1.0f,t1);
					if(t1>0.9f)
					{scn=9;}
					// These tile indices are rewritten on every frame of the fade-in.
					ttl[2].TileIndex1D=9;
					ttl[3].TileIndex1D=0;
				}
				else if(scn==9)
				{
					scn=10;
					ttl[1].TileIndex1D=6;
					// Replaces the jingle with bgm[0], set to loop.
					bgmPlayer.Dispose();
					bgmPlayer = null;
					bgmPlayer = bgm[0].CreatePlayer ();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop=true;
					fm.Dispose();
					fm = new FontMap (new Font (FontAlias.System, 24, FontStyle.Bold),
						"第三章　宙を舞う光夜の海に蛍が飛ぶと噂されている。それを一目見ようと、多くの女性が夜歩きをするようになった。この海岸は夜も安全が確保されているが、念のためパトロールを敢行する。　abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!",
						2048);
					lb.FontMap = fm;
					lb.Position= new Vector2(60.0f, 480.0f);
					lb.Text="\n\n                                  第三章　宙を舞う光\n\n　　夜の海に蛍が飛ぶと噂されている。\n  それを一目見ようと、多くの女性が夜歩きをするようになった。\n  この海岸は夜も安全が確保されているが、念のためパトロールを敢行する。\n\n　　　　　　　　　　　　   Chapter 3 : The floating light\n\n     There is a firefly which glows to the night sea.\n  Many women go outside trying to look at it. This shore is secured \n  after dark as well, but the cat should carry out patrol just in case.\n  \n\n";
				}
				else if(scn==10)
				{
					// On ck equal to 1, resets op to 300 and scn and cnt to 0, re-adds the layers
					// removed at scn 0 and drops sl[4] and lb.
					if(ck==1)
					{
						soundPlayer[4].Play();
						op=300;
						scn=0;
						cnt=0;
						ttl[0].Scale=new Vector2(1.0f,1.0f);
						lb.Text = "";
						fm.Dispose();
						scene.AddChild(sl[3]);
						scene.AddChild(sl[0]);
						scene.AddChild(lsc);
						scene.AddChild(lwn);
						scene.RemoveChild(sl[4],false);
						scene.RemoveChild(lb,false);
					}
				}
			}
		}
		/// <summary>
		/// Combines the clear2 teardown into scn 0, waits at scn 55, and loads Chapter 4 assets at
		/// scn 33, with no result text or confirm step.
		/// </summary>
		public static void clear3g()	//三章クリア
		{
			if(scn==0)
			{
				ttl[2].TileIndex1D=0;
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				scene.RemoveChild(lb,false);
				scene.AddChild(sl[4]);
				ttl[0].TileIndex1D=0;
				ttl[1].TileIndex1D=1;
				ttl[3].TileIndex1D=0;
				sl [3].RemoveChild (bos,true);
				scene.RemoveChild (sl [3],true);
				scene.RemoveChild (sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				for(int i=2;i<5;i++)
				{
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				for(int i=7;i<10;i++)
				{
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				scene.RemoveChild (sl [2],true);
				tretex.Dispose ();
				tretex=null;
				sl[2].Cleanup();
				bgm[1].Dispose ();
				bgm[1]=null;
				bgm[2].Dispose ();
				bgm[2]=null;
				bos.Cleanup();
				bostex.Dispose ();
				bostex = null;
				scn=55;
				t1=1.0f;
			}
			else if(scn==55)
			{
				t1-=0.2f;
				if(t1<=0)
				{
					scn=33;
					// The sound plays once, on the frame the countdown ends.
					soundPlayer[4].Play();
				}
			}
			else if(scn==33)
			{
				// The boss sheet here is a 5 by 1 grid. boy and bmv, bmv2 and bmv3 are initialised
				// before the boss is placed.
				bgm[1] = new Bgm("/Application/s/4thstg.mp3");
				bgm[2] = new Bgm("/Application/s/3rdbos.mp3");
				tretex=new TextureInfo(new Texture2D("/Application/g/tre4g2.png", false),new Vector2i(8,4));
				setre(0);
				bostex = new TextureInfo(new Texture2D("/Application/g/boss2.png",false),new Vector2i(5,1));
				sl[3] = new SpriteList(bostex);					//ボス
				bos=new SpriteTile();
				bos.TextureInfo=bostex;
				bos.TileIndex1D=0;
				box=1130.0f;
				boy=272.0f;
				bos.Quad.S=bos.CalcSizeInPixels();
				bmv=1;
				bmv2=1.0f;
				bmv3=0;
				bos.CenterSprite();
				box=1100;
				bos.Position=new Vector2(box,272.0f);
				// Sets op to 400 and resets scn and cnt, handing control back to play in this same
				// call.
				op=400;
				cnt=0;
				scn=0;
				bos.Pivot=new Vector2(0.5f,0.5f);
				sl[3].AddChild(bos);
				bg.Color=new Vector4(0.1f,0.1f,0.1f,1.0f);
				cd.Color=new Vector4(0.1f,0.1f,0.5f,1.0f);
				sl[1].Color=new Vector4(0.1f,0.1f,0.3f,1.0f);
				sl[2].Color=new Vector4(0.1f,0.1f,0.5f,1.0f);
				// Starts the new stage music bgm[1], set to loop.
				bgmPlayer = bgm[1].CreatePlayer();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Play();
				bgmPlayer.Loop=true;
				scene.AddChild(sl[3]);
				scene.AddChild(sl[0]);
				scene.AddChild(lsc);
				scene.AddChild(lwn);
				scene.RemoveChild(sl[4],false);
			}
		}
	}
}
