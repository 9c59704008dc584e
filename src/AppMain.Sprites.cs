/*
 * Sets up shared static arrays for positions, tile indices and per-slot state, plus sprite tiles,
 * BGM, sounds and a Random. InitializeSprites runs InitializeGame first, then loads two tiled
 * textures. It then builds the enemy, sprite, blt, tbl and ste tiles and attaches them all to
 * sl[0]. Each tile takes its start position from the matching coordinate arrays as they stand when
 * it runs.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
	public partial class AppMain
	{
		//waveポジ
		static float[] wvy=new float[13];
		/// <summary>
		/// Thirteen entries, the same length as wv.
		/// </summary>
		static float[] wvx=new float[13];
		static float[] wvz=new float[13];
		
		//texポジ
		static float[] tey=new float[10];
		static float[] tex=new float[10];
		static float[] tez=new float[10];
		static int[] tez1=new int[10];
		
		//bulletポジ
		static float[] bly=new float[50];
		/// <summary>
		/// Fifty slots, but InitializeSprites builds tiles only for the first 11 entries.
		/// </summary>
		static float[] blx=new float[50];
		static float[] blr=new float[50];
		
		static float[] tby=new float[50];
		static float[] tbx=new float[50];
		static float[] tbr=new float[50];
		
		/// <summary>
		/// Fifty-one slots, one per ene tile; entry i sets the start position of ene[i].
		/// </summary>
		static float[] eny=new float[51];
		static float[] enx=new float[51];
		
		static int[] enz=new int[51];
		static float[] enl=new float[51];
		static int[] eni=new int[51];
		
		static int[] blz=new int[50];
		static int[] tbz=new int[50];
		static int[] eq=new int[5];
		static int[] eql=new int[5];
		//静的変数
		
		static SpriteList[] sl= new SpriteList[5];
		
		static SpriteTile[] wv= new SpriteTile[13];
		static SpriteTile[] sprite = new SpriteTile[5];
		static SpriteTile[] ttl = new SpriteTile[5];
		static SpriteTile[] tr = new SpriteTile[10];
		static SpriteTile[] blt = new SpriteTile[20];
		static SpriteTile[] ene = new SpriteTile[51];
		
		static SpriteTile[] tbl = new SpriteTile[30];
		static SpriteTile[] ste = new SpriteTile[10];
		static int[] mrmd=new int[4];
		
		static int[] tbt=new int[20];
		
		static bool pe=true;
		static bool loop=true;
		static Bgm[] bgm=new Bgm[14];
		static Sound[] sound=new Sound[9];
		static SoundPlayer[] soundPlayer=new SoundPlayer[9];
		
		static Random r=new Random();

		public static void InitializeSprites ()
		{
			InitializeGame();
			// tretex is assigned before setre(0) is called.
			tretex =new TextureInfo(new Texture2D("/Application/g/tre3.png", false),new Vector2i(8,4));
			setre(0);
			// A 15 by 14 grid gives 210 tiles, so TileIndex1D values run from 0 to 209.
			texture_info = new TextureInfo(new Texture2D("/Application/g/doraG.png", false),new Vector2i(15,14));
			
			// Every tile added below uses this same texture_info, which a single SpriteList needs
			// to draw them together.
			sl[0] =new SpriteList(texture_info);
			
			for (int i = 0; i < 51; i++)
			{
				ene[i]=new SpriteTile(){ TextureInfo = texture_info };
				ene[i].TileIndex1D=0;
				// Sizes the quad to one tile in pixels, then centres it so that Position marks the
				// middle; a 0.5 pivot rotates and scales about that middle.
				ene[i].Quad.S = ene[i].CalcSizeInPixels();
				ene[i].CenterSprite();
				ene[i].Position =new Vector2(enx[i],eny[i]);
				ene[i].Pivot = new Vector2(0.5f, 0.5f);
				sl[0].AddChild(ene[i]);
			}
				
			
			for (int i = 0; i <5; i++)
			{
				sprite[i]=new SpriteTile(){ TextureInfo = texture_info };
				sprite[i].TileIndex1D=0;
				sprite[i].Quad.S = sprite[i].CalcSizeInPixels();
				sprite[i].CenterSprite();
				// All five start at (x,y).
				sprite[i].Position =new Vector2(x,y);
				
				sl[0].AddChild(sprite[i]);
			}
			// sprite[2] alone shows tile 1.
			sprite[2].TileIndex1D=1;
			x1=0f;
			y1=0f;
			
			x3=0f;
			x2=180f;
			
			// Only blt[0..10] are created, and blt[11..19] stay null.
			for (int i = 0; i < 11; i++)
			{
				blt[i]=new SpriteTile(){ TextureInfo = texture_info };
				blt[i].TileIndex1D=0;
				blt[i].Quad.S = blt[i].CalcSizeInPixels();
				blt[i].CenterSprite();
				blt[i].Position =new Vector2(blx[i],bly[i]);
				blt[i].Pivot = new Vector2(0.5f, 0.5f);
				sl[0].AddChild(blt[i]);
			}
			
			
			for (int i = 0; i < 30; i++)
			{
				tbl[i]=new SpriteTile(){ TextureInfo = texture_info };
				tbl[i].TileIndex1D=0;
				tbl[i].Quad.S = tbl[i].CalcSizeInPixels();
				tbl[i].CenterSprite();
				tbl[i].Position =new Vector2(tbx[i],tby[i]);
				tbl[i].Pivot = new Vector2(0.5f, 0.5f);
				sl[0].AddChild(tbl[i]);
			}
			
			for (int i = 0; i < 10; i++)
			{
				ste[i]=new SpriteTile(){ TextureInfo = texture_info };
				// ste[0..2] show tiles 30, 31 and 32 and ste[6] shows tile 38; the rest show tile
				// 0.
				if(i<3){
					ste[i].TileIndex1D=30+i;
				}else if(i==6){
					ste[i].TileIndex1D=38;
				}else{
				    ste[i].TileIndex1D=0;
				}
				ste[i].Quad.S = ste[i].CalcSizeInPixels();
				ste[i].CenterSprite();
				// ste[0..5] sit at x=50..550. ste[6..9] restart at x=250, so ste[6] shares x=250
				// with ste[2].
				if(i<6){
					ste[i].Position =new Vector2(50+i*100,30);
				}else{
					ste[i].Position =new Vector2(50+(i-4)*100,30);
				}
				ste[i].Pivot = new Vector2(0.5f, 0.5f);
				sl[0].AddChild(ste[i]);
			}
			// Only ste[0] is stretched to 1.5 times its width.
			ste[0].Scale = new Vector2(1.5f, 1.0f);
		}
	}
}
