/*
 * Sets up and runs the title screen and chapter intro on the GameEngine2D Director, all through
 * static fields shared across the partial class. Initialize builds the scene, music and sound
 * players, background, wave, title and text sprites, loads or creates an 8-byte save file, then
 * hands the scene to the Director. InitializeGame resets per-run positions and arrays. start1 is a
 * state machine on scn that swaps the title picture for the boss sheet, fades sl[4], shows chapter
 * text and returns to play with scn=0. saved writes hsc and mrmd[3] in the layout Initialize reads
 * back.
 */
using System;
using System.IO;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
	public partial class AppMain
	{
		/// <summary>
		/// Each call runs exactly one branch of the else-if chain, so a path such as 4, 55, 44, 6,
		/// 7 takes one call per step.
		/// </summary>
		public static void start1()
		{
			if(scn==4)
			{
				// Detaches bos and its list from the scene before the texture is disposed, so
				// nothing still drawn points at the released texture.
				sl[3].RemoveChild(bos, true);
				scene.RemoveChild(sl[3], true);
				bos.Cleanup();
				bostex.Dispose();
				bostex=null;
				scn=55;
				t1=1;
			}
			else if(scn==55)
			{
				// t1 starts at 1 and drops 0.2 per call, so the pause lasts about five calls, give
				// or take float rounding.
				t1-=0.2f;
				if(t1<=0)
				{
					scn=44;
				}
			}
			else if(scn==44)
			{
				// mrmd[2]==2 waits for a button in scn 5; mrmd[3]>1 goes to scn 10, where the
				// matching branch starts play without waiting; otherwise the chapter text is
				// shown.
				if(mrmd[2] == 2)
				{
					scn=5;
					t1=0;
					mrmd[2]=1;
				}
				else if(mrmd[3] > 1)
				{
					scn=10;
				}
				else
				{
					scn=6;
				}
				// The boss sheet is a 5 by 4 grid, giving tiles 0 to 19. Its x of box+20 = 1150
				// lies past the 960-wide layout set by scene.Scale.
				bostex = new TextureInfo(new Texture2D("/Application/g/boss1.png",false), new Vector2i(5,4));
				sl[3] = new SpriteList(bostex);
				bos = new SpriteTile();
				bos.TextureInfo = bostex;
				bos.TileIndex1D = 0;
				box = 1130;
				boy = 272;
				bmv = 1;
				bmv2 = 1;
				bmv3 = 0;
				bos.Quad.S = bos.CalcSizeInPixels();
				bos.CenterSprite();
				bos.Position = new Vector2(box+20, boy);
				bos.Pivot = new Vector2(0.5f, 0.5f);
				sl[3].AddChild(bos);
				scene.AddChild(sl[3]);
			}
			else if(scn==5)
			{
				ttl[1].TileIndex1D = 5;
				// Stays in scn 5, redrawing tile 5, until ck is 1.
				if(ck == 1)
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
				// Fades sl[4] out by 0.1 alpha per call until alpha is below 0.1, about nine
				// calls. scn 8 then fades it back in the same way until it is above 0.9.
				t1-=0.1f;
				sl[4].Color=new Vector4(1,1,1,t1);
				if(t1 < 0.1f)
				{
					scn=8;
				}
			}
			else if(scn==8)
			{
				t1+=0.1f;
				sl[4].Color=new Vector4(1,1,1,t1);
				if (t1 > 0.9f)
				{
					scn = 9;
				}
				// These tile indices are set on every fade-in call, not only once.
				ttl[2].TileIndex1D=9;
				ttl[3].TileIndex1D=0;
			}
			else if(scn==9)
			{
				scn=10;
				ttl[1].TileIndex1D=6;
				// The old player is disposed before bgm[0] gets a new one, so only one looping
				// music player exists.
				bgmPlayer.Dispose();
				bgmPlayer=null;
				bgmPlayer=bgm[0].CreatePlayer();
				bgmPlayer.Volume=1;
				bgmPlayer.Play();
				bgmPlayer.Loop=true;
				fm.Dispose();
				// The label draws only characters present in this map's set, so any character
				// added to lb.Text must also be added here.
				fm=new FontMap(new Font(FontAlias.System, 24, FontStyle.Regular),"第一章　日焼けスポットここで日焼けを嗜む女性も少なくないのだが、一際目立って日焼けする姿が確認されている。その場所を特定したいのだが、誰もその話をしようとはせず口を紡ぐばかりである。そこで海猫がその調査を引き受けることとなった。　abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*!'",2048);
				lb.FontMap=fm;
				lb.Position=new Vector2(60.0f, 480.0f);
				lb.Text="\n\n                                  第一章　日焼けスポット\n\n　ここで日焼けを嗜む女性も少なくないのだが、\n一際目立って日焼けする姿が確認されている。その場所を特定したいのだが、\n誰もその話をしようとはせず口を紡ぐばかりである。\nそこで海猫がその調査を引き受けることとなった。\n\n　　　　　　　　Chapter 1 : A good place for the suntan\n\n     Many women enjoy the sunshine on the beach\n  and there are some ladies tanned so remarkably.\n  We want to pinpoint the place, but no one tells about it.\n  That is strange. Let's go have a see what is going on.\n\n";
			}
			else if(scn==10 && mrmd[3] > 1)
			{
					// Starts play at once, with no button wait. Restarts the music and swaps sl[4]
					// and lb out for the play sprites and labels. RemoveChild with false keeps
					// them usable for later.
					op=100;
					scn=0;
					wg=3;
					ttl[0].Scale=new Vector2(1f,1f);
					lb.Text="";
					fm.Dispose();
					bgmPlayer.Dispose();
					bgmPlayer=null;
					bgmPlayer=bgm[0].CreatePlayer();
					bgmPlayer.Volume=1;
					bgmPlayer.Play();
					bgmPlayer.Loop=true;
					scene.AddChild(sl[0]);
					scene.AddChild(lsc);
					scene.AddChild(lwn);
					scene.RemoveChild(sl[4],false);
					scene.RemoveChild(lb,false);
			}
			else if(scn==10 && ck == 1)
			{
				// Same switch as above, but it plays the button sound, clears sp, and keeps the
				// music started in scn 9.
				soundPlayer[4].Play();
					op=100;
					scn=0;
					wg=3;
					sp=0;
					ttl[0].Scale=new Vector2(1f,1f);
					lb.Text="";
					fm.Dispose();
					scene.AddChild(sl[0]);
					scene.AddChild(lsc);
					scene.AddChild(lwn);
					scene.RemoveChild(sl[4],false);
					scene.RemoveChild(lb,false);
			}
		}

		/// <summary>
		/// FileMode.Create truncates any old file. hsc goes to bytes 0 to 3 and mrmd[3] to bytes 4
		/// to 7, both in BitConverter byte order, the same offsets Initialize reads.
		/// </summary>
		public static void saved()
		{
			byte[] b;
            FileStream file = File.Open(@"/Documents/save.dat",FileMode.Create);
			file.SetLength(8);
			b=BitConverter.GetBytes(hsc);
			file.Write(b,0,4);
			b=BitConverter.GetBytes(mrmd[3]);
			file.Write(b,0,4);
			file.Close();
		}
		//--------------------------------------------------
		// あそんでみよう！タイトル画面
		//--------------------------------------------------
		public static void Initialize()
		{
			GraphicsContext graphics = new GraphicsContext();
			uint w = 500;
			uint h = 400;

			// w and h fill Director.Initialize's sprite and draw-helper capacity parameters, not a
			// screen size.
			Director.Initialize(w, h, graphics);
			Director.Instance.GL.Context.SetClearColor(Colors.Orange);
			op=0;
			mrmd[2]=0;
			// Default best score, used only when no save file exists.
			hsc = 1000;
			mrmd[3]=0;
			osc=0;


			// Thirteen wave slots: wvy runs 0 to -12 and wvx is a random multiple of 10 from 0 to
			// 90. Only the first seven get sprites below.
			for(int i=0;i<13;i++)
			{
				wvy[i]=i*(-1);
				wvx[i]=r.Next(10)*10;
				wvz[i]=0;
			}
			scene = new Scene();
			scene.Camera.SetViewFromViewport();
			// Maps a 960x544 layout onto the real screen. On a 960x544 screen the scale is (1,1).
			scene.Scale = new Vector2(graphics.Screen.Width / 960.0f, graphics.Screen.Height / 544.0f);

			bgm[0]=new Bgm("/Application/s/flyw1.mp3");
			bgm[1]=new Bgm("/Application/s/open.mp3");
			bgm[2]=new Bgm("/Application/s/bos1-2.mp3");
			bgm[3]=new Bgm("/Application/s/non.mp3");
			bgm[4]=new Bgm("/Application/s/fanf.mp3");
			// bgm[1] plays on the title. InitializeGame later replaces it with another track.
			bgmPlayer = bgm[1].CreatePlayer();
			sound[0]=new Sound("/Application/s/pyun.wav");
			sound[1]=new Sound("/Application/s/hit.wav");
			sound[2]=new Sound("/Application/s/get.wav");
			sound[3]=new Sound("/Application/s/powup.wav");
			sound[4]=new Sound("/Application/s/button.wav");
			sound[5]=new Sound("/Application/s/out1.wav");
			sound[6]=new Sound("/Application/s/ctn.wav");
			sound[7]=new Sound("/Application/s/hit2.wav");
			sound[8]=new Sound("/Application/s/out4.wav");
			// Nine players, one per sound. Index 4, the button sound, is the one start1 plays.
			for(int i=0;i<9;i++)
			{
				soundPlayer[i]=sound[i].CreatePlayer();
			}
			byte[] b;
			// An existing file sets the best score and mrmd[3]. Otherwise a file is written from
			// the defaults, hsc 1000 and mrmd[3] 0.
			if(File.Exists(@"/Documents/save.dat"))
			{
				b=new byte[8];
	            FileStream file = File.Open(@"/Documents/save.dat",FileMode.Open);
				file.Read(b,0,8);
				file.Close();
				hsc=BitConverter.ToInt32(b,0);
				mrmd[3]=BitConverter.ToInt32(b,4);
			}
			else
			{
				saved();
			}
			//背景の描画
			texture_info = new TextureInfo(new Texture2D("/Application/g/bg1.png",false), new Vector2i(1,1));
			bg = new SpriteTile();
			bg .TextureInfo = texture_info;
			bg .TileIndex1D = 0;
			bg .Quad.S = bg .CalcSizeInPixels();
			bg .CenterSprite();
			bg .Position = new Vector2(480, 272);
			scene.AddChild(bg );
			//戦艦の描画
			texture_info = new TextureInfo(new Texture2D("/Application/g/cd1.png",false), new Vector2i(1,4));
			cd = new SpriteTile();
			cd.TextureInfo = texture_info;
			cd.TileIndex1D = 0;
			cd.Quad.S = cd.CalcSizeInPixels();
			cd.CenterSprite();
			cd.Position = new Vector2(cdx, 458);
			scene.AddChild(cd);
			texture_info = new TextureInfo(new Texture2D("/Application/g/wv.png",false), new Vector2i(1,1));
			sl[1] = new SpriteList(texture_info);
			for(int i=0;i<7;i++)
			{
				wv[i] = new SpriteTile();
				wv[i].TextureInfo = texture_info;
				wv[i].TileIndex1D = 0;
				wv[i].Quad.S = wv[i].CalcSizeInPixels();
				wv[i].CenterSprite();
				wv[i].Color=new Vector4(1f,1f,1f,0.75f);
				// The wave x is 400 plus the random offset, so 400 to 490.
				wv[i].Position = new Vector2(400+wvx[i], 415);
				wv[i].Pivot=new Vector2(0,0);
				sl[1].AddChild(wv[i]);
			}
			scene.AddChild(sl[1]);
					// sl[3] and bos first hold the title picture. start1 in scn 4 removes them and
					// loads the boss sheet into the same fields.
					bostex = new TextureInfo(new Texture2D("/Application/g/title.png",false), new Vector2i(1,1));
					sl[3] = new SpriteList(bostex);
					bos = new SpriteTile();
					bos.TextureInfo = bostex;
					bos.TileIndex1D = 0;
					bos.Quad.S = bos.CalcSizeInPixels();
					bos.CenterSprite();
                    bos.Position = new Vector2(480, 272);
			        sl[3].AddChild(bos);
			scene.AddChild(sl[3]);

			// bb.png is a 2 by 8 grid of 16 tiles shared by all five ttl sprites. TileIndex1D
			// picks which image each shows.
			texture_info = new TextureInfo(new Texture2D("/Application/g/bb.png",false), new Vector2i(2,8));
			sl[4] = new SpriteList(texture_info);
			for(int i=0;i<5;i++)
			{
				ttl[i] = new SpriteTile();
				ttl[i].TextureInfo = texture_info;
				ttl[i].TileIndex1D = 0;
				ttl[i].Quad.S = ttl[i].CalcSizeInPixels();
				ttl[i].CenterSprite();
				ttl[i].Position = new Vector2(480, 300);
				sl[4].AddChild(ttl[i]);
			}
			scene.AddChild(sl[4]);

			// ttl[0] is stretched into a large panel. start1 sets its scale back to 1 when play
			// begins.
			ttl[0].Scale = new Vector2(2.3f, 6.5f);
			ttl[0].Position = new Vector2(480, 300);
			ttl[1].Position = new Vector2(480, 40);
			ttl[1].TileIndex1D=0;
			ttl[2].Position = new Vector2(480, 500);
			ttl[3].Position = new Vector2(860, 120);
			ttl[4].Position = new Vector2(200, 505);

			//スコア・波数表示
			lsc=new Label();
			lwn=new Label();
			// fn holds only space, digits, period and minus, enough for numeric score and wave
			// text.
			fn=new FontMap(new Font(FontAlias.System, 24, FontStyle.Regular)," 01234567890.-",2048);
			lsc.FontMap=fn;
			lwn.FontMap=fn;
			bgmPlayer.Play();
			bgmPlayer.Loop=true;
			//文字列表示
			lb=new Label();
			//説明文
			InitializeTitle();
			Director.Instance.RunWithScene(scene, true);
		}

        public static void InitializeTitle()
        {
			// Any saved mrmd[3] above 0 shows tile 7 and is clamped to 1.
			if(mrmd[3]>0)
			{
				ttl[1].Position = new Vector2(480, 40);
				ttl[1].TileIndex1D=7;
				mrmd[3]=1;
			}
			ttl[4].TileIndex1D=10;
			lsc.Position=new Vector2(220, 490);
			scene.AddChild(lsc);
			// The title shows the best score, either loaded or the default.
			lsc.Text = ""+hsc;
			prologueText();
		}

		public static void prologueText()
		{
			// Same 24-point label setup that start1 and oscText use. Each call replaces fm, and
			// its set covers the prologue text.
			fm=new FontMap(new Font(FontAlias.System, 24, FontStyle.Regular),"序章　遊び方ここは女性専用の海岸であり、男子禁制のリラックススペースとなっている。\tしかしながら、ここで起こるであろう色々な事件は女性だけでは片付けられない。そこで男手の代わりとして、我等が海猫にパトロールを任せることとなったのである。abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n",2048);
			lb.FontMap=fm;
			lb.Position=new Vector2(60.0f, 480.0f);
			lb.Text="                                        序章　遊び方\n\n　ここは女性専用の海岸であり、男子禁制のリラックススペースとなっている。\nしかしながら、ここで起こるであろう色々な事件は女性だけでは片付けられない。\nそこで我等が海猫にパトロールを任せることとなったのである。\n\n　　　　　　　　　　　　　Prologue  How to Play\n\n     This seashore is for exclusive use of women, and the relaxation\n  space closed to mens. However, if something wrong happenns,\n  it can not be settled only in women. Therefore, it is the very time\n  for our flying seacat to help them keeping their safer lives here.\n\n*Note: Seacat is a name of British missiles in common sense. \nIf it gets directly translated in Japanese, it means a kind of sea gulls.\nHowever it is only a cat in this game. Do not ask why it can fly.";
		}

		public static void oscText()
		{
			// Replaces lb's font map and text with the OSC mode help page. Its set includes the
			// two button symbols.
			fm=new FontMap(new Font(FontAlias.System, 24, FontStyle.Regular),"このモードをオンにすると右スティックの入力なしで弾が自動的に水平発射されます。 　つまりＲボタンが常時に押されていることになり、仔猫ユニットが取れない状態となります。仔猫ユニットを取得したい場合や弾を任意の方向に発射したい場合は右スティックを入力してください。◎□abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n",2048);
			lb.FontMap=fm;
			lb.Position=new Vector2(60.0f, 480.0f);
			lb.Text="                                        OSC Mode\n\n　　このモードをオンにすると右スティックの入力なしで弾が自動的に水平発射\n　されます。つまりＲボタンが常時に押されていることになり、仔猫ユニットが\n　取れない状態となります。仔猫ユニットを取得したい場合や弾を任意の方向に\n　発射したい場合は右スティックを入力してください。\n\n　　　If this mode is on, the bullets are automatically shot without\n   inputting the right analog stick. On the other hand, it makes the R\n   button pushed and you can not get the kitten units. If you want\n   them or the shots angled, input the right analog stick.\n\n\n\n                    □  button : off             ◎　button : on\n\n";
		}
		//--------------------------------------------------
		// ゲーム開始
		//--------------------------------------------------
		public static void InitializeGame()
		{
			//Ｙ座標
			y=300;
			//Ｘ座標
			x=10;
			//背景スクロール
			t=0;
			//パターン
			p=0; 
			//戦艦Ｘ座標
			cdx=50;
			//レーザー
			lg=0;
			cnt=0;
			//シーン切り替え
			scn=0;
			//戦艦初期化
			boz=1.0f;
			//ニャンボット
			nb=0;
			//アイテム取得
			itm=0;
			//戦艦Ｙ座標
			cdy=0;
			//戦艦Ｚ座標
			cdz=0;
			//スコア
			sc=0;
			//シールド
			sp=0;
			//ターゲットブロック
			tb=0;
			//ボス
			bs=0;
			//ロボ（小）
			rd=0;
			//招き猫
			mrmd[0]=0;
			//ロボ・子猫
			mrmd[1]=0;
			//ダメージを受けた際のエフェクト
			mtb=0;
			mnb=0;
			//シールドの色
			wg=0;
			//バリアー
			for(int i=0;i<13;i++)
			{
				// Same wave randomisation as in Initialize, so every run gets a fresh layout.
				wvy[i]=i*(-1);
				wvx[i]=r.Next(10)*10;
				wvz[i]=0;
			}
			//ブロック初期化
			for(int i=0;i<50;i++)
			{
				bly[i]=0;
				blx[i]=0;
				blz[i]=0;
				blr[i]=0;
			}
			for(int i=0;i<5;i++)
			{
				tex[i]=1060;
				// Heights follow 425 - i*i*10: 425, 415, 385, 335, 265. The second group at x 1600
				// repeats them.
				tey[i]=425-i*i*10;
				tez[i]=i;
				eq[i]=0;
				eql[i]=0;
			}
			for(int i=5;i<10;i++)
			{
				tex[i]=1600;
				tey[i]=425-(i-5)*(i-5)*10;
				tez[i]=i-5;
			}
			//敵初期化
			for(int i=0;i<50;i++)
			{
				enx[i]=0;
				eny[i]=0;
				eni[i]=0;
				enz[i]=0;
				enl[i]=0;
			}
			//敵弾初期化
			for(int i=0;i<50;i++)
			{
				tby[i]=0;
				tbx[i]=0;
				tbz[i]=0;
				tbr[i]=0;
			}
			// Restores opaque white on the background, battleship and wave list before the run
			// starts.
			bg.Color=new Vector4(1f,1f,1f,1f);
			//戦艦色
			cd.Color = new Vector4(1f, 1f, 1f, 1f);
			sl[1].Color = new Vector4(1f, 1f, 1f, 1f);
			cd.Position = new Vector2(cdx, 458);
			cd.TileIndex1D=0;
			// bgm[1] is disposed before its slot gets the new track.
			bgm[1].Dispose();
			bgm[1]=null;
			bgm[1]=new Bgm("/Application/s/bos1-1.mp3");
			// mrmd[3] above 1 sets scn 4, so the next start1 call enters the boss-sheet swap
			// first.
			if(mrmd[3]>1)
			{
				op=48;
				scn=4;
			}
		}
    }
}
