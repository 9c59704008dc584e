/*
 * These methods are per-frame state machines keyed on the shared static field scn: each call runs
 * the branch for the current value and may move it to the next one. clear6g swaps music and
 * releases the current boss stage's sprites, textures and music, waits through a short countdown,
 * then builds a fresh boss stage and puts the play layers back. end2 covers two flows: a teardown
 * from state 14 that ends by loading the title, and a game-over screen in states 11 and 12 that
 * waits for ck or sk. clear0 plays a result tune, fades in sl[4] while shrinking a title tile,
 * then shows the result text and sets op and mrmd[2] for whatever runs next. Every teardown
 * disposes and nulls the textures and Bgm objects that its matching load branch creates again.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Audio;

namespace bridaza
{
    public partial class AppMain
    {
        public static void clear6g()
        {
        	// First call: music switches to bgm[0] and the stage's boss, tree sprites, textures
        	// and bgm[1]/bgm[2] are released before the countdown starts.
        	if(scn == 0)
           	{
				// The old player is disposed before bgmPlayer is replaced, so it is not dropped
				// while it still holds its resources.
				bgmPlayer.Dispose();
				bgmPlayer = null;
		        bgmPlayer = bgm[0].CreatePlayer();
		        bgmPlayer.Volume = 1.0f;
		        bgmPlayer.Play();
		        bgmPlayer.Loop = true;
	         	
	         	ttl[2].TileIndex1D = 0;
	         	cd.TileIndex1D = 0;
				cdy = 0.0f;
				cdz = 0.0f;
				mrmd[3]++;
        		
				scene.RemoveChild(sl[0],false);
		        scene.RemoveChild(lsc,false);
		        scene.RemoveChild(lwn,false);
		        scene.RemoveChild(lb,false);
		        		        
		        scene.AddChild(sl[4]);
		        
	         	ttl[0].TileIndex1D = 0;	        
	         	ttl[1].TileIndex1D = 1;	        
	         	ttl[3].TileIndex1D = 0;	        		
	         			 
				// The boss tile leaves its list before the list leaves the scene; both calls pass
				// true so their resources are cleaned up.
				sl[3].RemoveChild(bos, true); 
				scene.RemoveChild(sl[3], true);
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
				scene.RemoveChild(lwn,false);
				// Only tr[2..4] and tr[7..9] are released, which is six sprites (i = 2,3,4 then
				// 7,8,9); the other tr entries stay as they are.
				for (int i = 2; i < 5; i++)
                {
		            sl[2].RemoveChild(tr[i], true);
					tr[i].Cleanup();					
		        }
		        for (int i = 7; i < 10; i++)
                {
		            sl[2].RemoveChild(tr[i], true);
					tr[i].Cleanup();					
		        }			
						
				scene.RemoveChild(sl[2], true); // シーンからspriteListを除く
				tretex.Dispose();	// TextureInfoも破棄
				tretex = null; // 破棄終わり	
				sl[2].Cleanup();
				// State 33 creates new bgm[1] and bgm[2], so they are disposed here rather than
				// simply overwritten later.
				bgm[1].Dispose();
				bgm[1] = null;
				bgm[2].Dispose();
				bgm[2] = null;
				bos.Cleanup();
				bostex.Dispose();
				bostex = null;
				// t1 counts down in state 55 by 0.2 per call: 1.0, 0.8, 0.6, 0.4, 0.2, then about
				// 0.0, so the wait is five or six calls depending on float rounding.
				scn = 55;
				t1 = 1.0f;
				return;
			}

			if(scn == 55)
			{
	        	t1-=0.2f;
				if(t1 <= 0.0f)
				{
					// Leaving the countdown plays soundPlayer[4] once, and the next call loads the
					// new stage.
					scn = 33; 					
					soundPlayer[4].Play();
					return;
				}
			}

			// Rebuilds the boss stage from new assets; op = 100 is the value end2's restart branch
			// checks to put this boss back at x 1130.
			if(scn == 33)
			{
	        	bgm[1] = new Bgm("/Application/s/bos1-1.mp3");
	        	bgm[2] = new Bgm("/Application/s/bos1-2.mp3");
				tretex = new TextureInfo(new Texture2D("/Application/g/tre3.png", false), new Vector2i(8, 4));
				setre(0);
				bostex = new TextureInfo(new Texture2D("/Application/g/boss1.png", false), new Vector2i(5, 4));
				sl[3] = new SpriteList(bostex);
				//初期化
				bos = new SpriteTile{ TextureInfo = bostex };
			    bos.TileIndex1D = 0;
				box = 1130.0f;
				boy = 272.0f;
				bmv = 1;	//動き方A
				bmv2 = 1;	//動き方B
		        bmv3 = 0;
		        op = 100;
		        cnt = 0;
				scn = 0;
				// The sprite is sized from its texture tile before CenterSprite, so centering uses
				// the real pixel size; the centre pivot makes rotation turn about the middle.
				bos.Quad.S = bos.CalcSizeInPixels();
				bos.CenterSprite();
				bos.Position = new Vector2(box+20, boy);
				bos.Pivot = new Vector2(0.5f, 0.5f);
			    sl[3].AddChild(bos);
		      	// sl[3] is added before sl[0], lsc and lwn, so it comes first in the scene's child
		      	// list.
		      	scene.AddChild(sl[3]);
   		        scene.AddChild(sl[0]);
		        scene.AddChild(lsc);
		        scene.AddChild(lwn);
		        // sl[4] was added in state 0; removing it with false keeps it usable later.
		        scene.RemoveChild(sl[4],false);
			}

			 			
		}


        public static void end2()
        {
        	// State 14 is reached from state 12 when sk is 1; it stops and disposes the player, so
        	// bgmPlayer stays null until state 44 creates a new one.
        	if(scn == 14)
			{
				sl[3].RemoveChild(bos, true);
				scene.RemoveChild(sl[3], true);
				for (int i = 2; i < 5; i++)
                {
		            sl[2].RemoveChild(tr[i], true);
					tr[i].Cleanup();					
		        }
		        for (int i = 7; i < 10; i++)
                {
		            sl[2].RemoveChild(tr[i], true);
					tr[i].Cleanup();					
		        }			
				
				scene.RemoveChild(sl[2], true); 
				tretex.Dispose();	
				tretex = null; 
				sl[2].Cleanup();
				bgmPlayer.Stop();
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bos.Cleanup();
				bostex.Dispose();
				bostex = null;
				bgm[1].Dispose();
				bgm[1] = null;
				bgm[2].Dispose();
				bgm[2] = null;
				scn = 55;
				t1 = 1.0f;
				return;
			}

			// Same 0.2-per-call countdown as in clear6g, but it goes on to 44 and plays no sound.
			if(scn == 55)
			{
	        	t1-=0.2f;
				if(t1 <= 0.0f)
				{
					scn = 44; 						
					return;
				}
			}




		// Loads title assets: title.png as a single-tile texture centred at (480, 272), and
		// open.mp3 as looping music held in bgm[1].
		if(scn == 44)
		{
        bgm[1] = new Bgm("/Application/s/open.mp3");
        bgm[2] = new Bgm("/Application/s/bos1-2.mp3");
		tretex = new TextureInfo(new Texture2D("/Application/g/tre3.png", false), new Vector2i(8, 4));
		setre(0);
		bostex = new TextureInfo(new Texture2D("/Application/g/title.png", false), new Vector2i(1, 1));
		bgmPlayer = bgm[1].CreatePlayer();
        bgmPlayer.Volume = 1.0f;
        bgmPlayer.Play();
        bgmPlayer.Loop = true;
	
		sl[3] = new SpriteList(bostex);
		//初期化
		bos = new SpriteTile{ TextureInfo = bostex };
	    bos.TileIndex1D = 0;
		box = 480.0f;
		boy = 272.0f;
        bmv = 1;	//動き方A
		bmv2 = 1;	//動き方B
        bmv3 = 0;
		scn = 5;
		mrmd[2] = 1;
        bos.Quad.S = bos.CalcSizeInPixels();
		bos.CenterSprite();
		bos.Position = new Vector2(box, boy);
		bos.Pivot = new Vector2(0.5f, 0.5f);
	    sl[3].AddChild(bos);
        op = 0;
		scn = 0;
        lb.Text = "";
        fm.Dispose();
		mrmd[2] = 1;
      	scene.AddChild(sl[3]);
			// Resets all five title tiles to tile 0 before InitializeTitle runs.
			for (int k = 0; k < 5; k++)
	        {
		        ttl[k].TileIndex1D = 0;
	        }
		scene.RemoveChild(lb,false);
		fm.Dispose();
		cd.Scale = new Vector2(1.0f,1.0f);
		InitializeTitle();
		return;
		}

		// Game over: the state moves to 12 at once. saved() runs only when sc is strictly greater
		// than hsc, so a tie does not save.
		if(scn == 11)
		{
			scn = 12;
			bgmPlayer.Stop();
			if(sc > hsc)
			{
				hsc = sc;
				saved();
			}
			bgm[3].Dispose();
			bgm[3] = null;
			bgm[3] = new Bgm("/Application/s/gover.mp3");
			bgmPlayer.Dispose();
			bgmPlayer = null;
			bgmPlayer = bgm[3].CreatePlayer();
			bgmPlayer.Volume = 1.0f;
			bgmPlayer.Play();
			bgmPlayer.Loop = true;

			scene.RemoveChild(sl[0],false);
			scene.RemoveChild(lsc,false);
			scene.RemoveChild(lwn,false);
			scene.AddChild(sl[4]);

			ttl[0].TileIndex1D = 13;
			ttl[2].TileIndex1D = 11;
			ttl[1].TileIndex1D = 0;
			ttl[0].Scale = new Vector2(2.3f,6.5f);
			fm.Dispose();
			fm = new FontMap(new Font(FontAlias.System, 36, FontStyle.Bold), "◎□\u3000abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!'", 2048);
			lb.FontMap = fm;
			scene.AddChild(lb);
			lb.Position = new Vector2(60, 480);
			lb.Text = "\n\n\n\u3000            Your score is  " + sc + ".\n\n\n\n    Press ◎ button to restart this chapter.\n\n    Press □ button to return to the title.";
			return;
		}

		// Waits for input: ck == 1 restarts the chapter, sk == 1 goes to state 14. Both are
		// checked in the same call, so if both are 1 the state ends up as 14.
		if(scn == 12)
		{
			if(ck == 1)
			{
				bgmPlayer.Stop();
				bgm[3].Dispose();
				scn = 0;
				cnt = 0;
				sp = 0;
				wg = 3;
				bgmPlayer.Dispose();
				bgmPlayer = null;
				boz = 1.0f;
				mrmd[2] = 3;
				sc = 0;
				cd.Scale = new Vector2(1.0f,1.0f);
				// Clears all 50 entries of each of the eni, enz, enx, eny, tbx, tby and tbz
				// arrays.
				for (int i = 0; i < 50; i++)
				{
					eni[i] = 0;
					enz[i] = 0;
					enx[i] = 0.0f;
					eny[i] = 0.0f;
					tbx[i] = 0.0f;
					tby[i] = 0.0f;
					tbz[i] = 0;
				}
				scene.AddChild(sl[0]);
				scene.AddChild(lsc);
				scene.AddChild(lwn);
				scene.RemoveChild(sl[4],false);
				scene.RemoveChild(lb,false);
				soundPlayer[4].Play();

				// op picks the checkpoint to restore. Each branch recreates bgmPlayer from bgm[0],
				// or from bgm[1] for 400 and 600. Example: op 300 gives cd tile 1, cdy 25, cdz
				// 1.75 and the boss at (1100, 272). If op matches none of these values, bgmPlayer
				// is left null.
				if(op == 100)
				{
					bgmPlayer = bgm[0].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					bos.TileIndex1D = 0;
					// Only op 100 uses x 1130 with the +20 offset and resets the sl[2] colour,
					// matching the setup in clear6g state 33.
					box = 1130.0f;
					boy = 272.0f;
					bmv = 1;
					bmv2 = 1;
					bmv3 = 0;
					bos.Position = new Vector2(box+20, boy);
					bos.Rotation = Vector2.Rotation(0.0f);
					sl[2].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
				}
				if(op == 200)
				{
					bgmPlayer = bgm[0].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					cd.TileIndex1D = 0;
					cdy = 0.0f;
					cdz = 0.0f;
					bos.TileIndex1D = 0;
					box = 1100.0f;
					boy = 272.0f;
					bmv = 1;
					bmv2 = 1;
					bmv3 = 0;
					bos.Position = new Vector2(box, boy);
					bos.Rotation = Vector2.Rotation(0.0f);
				}
				if(op == 300)
				{
					bgmPlayer = bgm[0].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					cd.TileIndex1D = 1;
					cdy = 25.0f;
					cdz = 1.75f;
					bos.TileIndex1D = 0;
					box = 1100.0f;
					boy = 272.0f;
					bmv = 1;
					bmv2 = 1;
					bmv3 = 0;
					bos.Position = new Vector2(box, boy);
					bos.Rotation = Vector2.Rotation(0.0f);
				}
				if(op == 400)
				{
					bgmPlayer = bgm[1].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					cd.TileIndex1D = 2;
					cdy = 25.0f;
					cdz = -0.25f;
					bos.TileIndex1D = 0;
					box = 1100.0f;
					boy = 272.0f;
					bmv = 1;
					bmv2 = 1;
					bmv3 = 0;
					bos.Position = new Vector2(box, boy);
					bos.Rotation = Vector2.Rotation(0.0f);
				}
				if(op == 500)
				{
					bgmPlayer = bgm[0].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					cd.TileIndex1D = 0;
					cdy = 0.0f;
					cdz = -0.0f;
					bos.TileIndex1D = 0;
					box = 1100.0f;
					boy = 272.0f;
					bmv = 0;
					bmv2 = 1;
					bmv3 = 0;
					bos.Position = new Vector2(box, boy);
					bos.Rotation = Vector2.Rotation(0.0f);
				}
				if(op == 600)
				{
					bgmPlayer = bgm[1].CreatePlayer();
					bgmPlayer.Volume = 1.0f;
					bgmPlayer.Play();
					bgmPlayer.Loop = true;
					cd.TileIndex1D = 3;
					bos.TileIndex1D = 0;
					box = 1100.0f;
					// Unlike the other checkpoints, op 600 puts the boss at y 200.
					boy = 200.0f;
					bmv = 1;
					bmv2 = 1;
					bmv3 = 0;
					bos.Position = new Vector2(box, boy);
					bos.Rotation = Vector2.Rotation(0.0f);
					cdy = 30.0f;
					cdz = 1.75f;
				}
			}

			if(sk == 1)
			{
				scn = 14;
				ttl[1].TileIndex1D = 1;
				soundPlayer[4].Play();
				sl[2].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			}
		}
		}

        public static void clear0()
		{

		// Starts bgm[4] without looping, sets ttl[2] to 10x scale for the zoom-in and removes the
		// play layers.
		if(scn == 0)
    	{
			bgmPlayer.Dispose();
			bgmPlayer = null;
	        bgmPlayer = bgm[4].CreatePlayer();
	        bgmPlayer.Volume = 1.0f;
	        bgmPlayer.Play();
	        bgmPlayer.Loop = false;
         	
         	ttl[2].TileIndex1D = 8;
			ttl[2].Scale = new Vector2(10.0f,10.0f);
			t1 = 0.0f;

			scene.RemoveChild(sl[0],false);
	        scene.RemoveChild(lsc,false);
	        scene.RemoveChild(lwn,false);
	        scene.RemoveChild(lb,false);
			scn = 1;
			return;
		}

		if(scn == 1)
		{
			// sl[4] is added with alpha 0, so nothing shows until state 2 fades it in.
			scene.AddChild(sl[4]);
			ttl[0].Scale = new Vector2(2.3f,6.5f);
			sl[4].Color = new Vector4(1.0f, 1.0f, 1.0f, 0.0f);
			scn = 2;
			return;
		}
		
		if(scn == 2)
		{
			// t1 rises 0.1 per call. Alpha follows t1 and ttl[2] scales as 10 - 10*t1; at t1 = 0.5
			// that is alpha 0.5 and scale 5. The state exits once t1 passes 0.9, after about ten
			// calls.
			t1 += 0.1f;
			sl[4].Color = new Vector4(1.0f, 1.0f, 1.0f, t1);
			ttl[2].Scale = new Vector2(10.0f-t1*10.0f,10.0f-t1*10.0f);
			if(t1 > 0.9f)
			{
				scn = 3;
				return;
			}
		}
		if(scn == 3)
		{
			// Shows the result: t1 is reset for the next shrink and ttl[3] starts at 10x. The font
			// map holds the Japanese characters of the label together with the Latin set.
			t1=0.0f;
			scn = 44; //次のシーンへ
			ttl[1].TileIndex1D = 1;		
			ttl[3].TileIndex1D = 12;	
			ttl[3].Scale = new Vector2(10.0f,10.0f);
			fm.Dispose();
			fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "まだ説明されていない事柄がありますが、実際のプレイで体得してください。一筋縄では苦戦する場合も、色々と試すことで効率的な方法が見つかるかもしれませんこれで序章を終わります。abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!", 2048);	
			lb.FontMap = fm;
			scene.AddChild(lb);
			lb.Position = new Vector2(60, 480);
			lb.Text = "Result\n\n\n    まだ説明されていない事柄がありますが、実際のプレイで体得してください。\n  一筋縄では苦戦する場合も、色々と試すことで効率的な方法が見つかるかも\n  しれません。これで序章を終わります。\n\n     Since there are some matters that have not been yet explained,\n  find them out during your play. It may become effective by trying\n  in various ways if you feel difficult in the ordinary means.\n  This is the end of the prologue.";
			return;
		}

		if(scn == 44)
		{
			// t1 rises 0.01 per call, so ttl[3] shrinks from 10x to about 1x over roughly 91
			// calls. It then sets scn 4, op 48 and mrmd[2] = 2.
			t1+=0.01f;
			ttl[3].Scale = new Vector2(10.0f-t1*10.0f,10.0f-t1*10.0f);
			if(t1 > 0.9f)
			{
				scn = 4; //次のシーンへ
				op = 48;
				mrmd[2] = 2;
			}
		}



		}
	
    }
}
