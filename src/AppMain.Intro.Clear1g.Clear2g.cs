/*
 * Switches the game between stages and supplies tutorial text to lb. intro(i) rebuilds the shared
 * font map fm for a fixed set of tutorial steps and gives it to lb. clear1g and clear2g run the
 * same three-phase routine keyed on the shared scn field. Phase 0 tears down the current boss,
 * train sprites, textures and stage music and starts bgm[0] looping; phase 55 counts t1 down;
 * phase 33 loads the next stage's music, textures and boss, re-attaches the play layers and sets
 * scn back to 0. Each call runs at most one phase, so the caller must keep calling to get from
 * teardown to loading.
 */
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
		/// <summary>
		/// Only steps 0, 2, 5, 7, 9, 11, 13, 15, 17 and 19 change the font map; any other value of
		/// i leaves fm and lb untouched.
		/// </summary>
		public static void intro( int i )
		{
			switch( i )
			{
				case 0:
					// The old map is disposed before its replacement is built, so fm must already
					// hold a map on entry; lb is pointed at the new map right after, so it never
					// keeps the disposed one.
					fm.Dispose();
					// The glyph set is the step's text plus ASCII letters, digits and some
					// punctuation, so only those characters can be drawn; 2048 is the width of the
					// map's texture.
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "左アナログスティックで猫を操作し、右スティックを右へ入力することで弾を放ちます。敵を攻撃してみて下さい　敵もしくは敵弾に接触すればダメージを受け猫は仰け反ります"
                        + "回転している間は追撃を受けませんその隙に安全地帯へ誘導してくださいabcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
				
				case 2:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "敵を打ち落とすと、全七種類のフルーツを落とします。猫がこれを取得することでスコアに加算されます。1つ各フルーツは1ポイントですが、連続で同じ種類を取ることで倍加されます。（最大7回）"
                        + "　※　今の状況は説明用です。本編では敵を倒さないとアイテムは出てきません。abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n() " , 2048);
                   	lb.FontMap = fm;
					break;
					
				case 5:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "敵はフルーツ以外にも落とします。猫の飛行状態維持に不可欠ですので、なるべく逃さないように取りましょう。また、Rボタンを押すことで使用してスピードを上げることが出来ます"
                   		+ "　敵の攻撃を受けることでレベルは下がってしまいますレベルが1の時であればゲーム終了となるので注意して下さいがある内は1以上にしておきましょうabcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
					
				case 7:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "しかしながら、レベルアップには一定のルールがあります。スピードを上げるには表示中のと同じ数のが必要とななるので　見方を変えればレベルが4の時に攻撃を受けると"
                   		+ "実質上3のWingを失くすことと同等です。Ｒボタンの使用は計画的にしましょうabcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
				
				case 9:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "また、敵は猫の攻撃を補助する仔も落としのうち種まで引き連れることが出来ます。種目を取ると一種目が排除されますが　2つのうちの1つが同じ種類であるならば、その一方は補強更新されます。"
                   		+ "一定のレベルで成長は止まりますが、先の種類を残したい場合にも役立ちますabcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
				
				case 11:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "第一に、雉トラ猫は発射速度を上げます。特別な操作はありませんが、他の仔猫との組み合わせによっては弱冠性能が落ちます　各仔猫の能力を見てみましょうabcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
					
				case 13:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "第二に、白黒猫は弾の攻撃範囲を拡張します。特別な操作はありません　abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
					
				case 15:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "第三に、灰色猫は発射角度を拡張します。右アナログスティックの垂直軸入力で調節します　水平を維持したい場合は、Ｌボタンを押し続けて下さいabcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
					
				case 17:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "第四に、三毛猫は後方射撃をします。右アナログスティックの垂直軸入力で調節します　"
                   		+ "右アナログスティックを左へ入力して下さい最初は弾の飛距離が短いですがレベルを上げると延長されます。他にも･･･abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
				
				case 19:
					fm.Dispose();
					fm = new FontMap(new Font(FontAlias.System, 24, FontStyle.Bold), "ここで仔猫の組み合わせを試して下さい。最後に習うより慣れろです。進行方向に仔猫がいる場合、Ｌボタンを押し続けることで回避できます"
                   		+ "　仔猫は手放されるとレベルがひとつ下がるので闇雲に入れ替えることはお勧めしません。abcdefghijklmnopqrstuvwxyz.ABCDEFGHIJKLMNOPQRSTUVWXYZ:, 01234567890.-*n" , 2048);
                   	lb.FontMap = fm;
					break;
				
				default:break;
			}
		}
		
		//クリア1（第1ステージクリア）
		public static void clear1g()
		{
			if( scn == 0 )
			{
				// Replacing the player switches the music from the stage track back to bgm[0],
				// which then loops.
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[0].CreatePlayer();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Play();
				bgmPlayer.Loop = true;
				ttl[2].TileIndex1D = 0;
				// Removing with cleanup false detaches sl[0], lsc, lwn and lb without freeing
				// them, since sl[0], lsc and lwn are added back in phase 33.
				scene.RemoveChild(sl[0],false);
                scene.RemoveChild(lsc,false);
                scene.RemoveChild(lwn,false);
                scene.RemoveChild(lb,false);
                scene.AddChild(sl[4]);
				ttl[0].TileIndex1D = 0;
                ttl[1].TileIndex1D = 1;
                ttl[3].TileIndex1D = 0;
				
				//ボスキャラ初期消去
				sl[3].RemoveChild(bos,true);
				scene.RemoveChild(sl[3],true);
				// These three were already removed a few lines above; repeating the removal leaves
				// them detached.
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
                scene.RemoveChild(lwn,false);
                
				// Only train slots 2 to 4 and 7 to 9 are removed and cleaned; the other tr entries
				// stay in sl[2].
				for( int i = 2 ; i < 5 ; i++ )
				{
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				for( int i = 7 ; i < 10 ; i++ )
				{
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				//滞りなく分離させないと，一緒にトレインを破壊してくれない(1995~2005)及び復活前に消去する必要がある
				scene.RemoveChild(sl[2], true);
				// tretex is disposed only after the sprites using it are detached and cleaned, and
				// stays null until phase 33 creates the next stage's texture.
				tretex.Dispose();
				tretex = null;
				sl[2].Cleanup();
				
				// bgm[1] and bgm[2] are freed and nulled here and rebuilt in phase 33; bgm[0] is
				// kept because bgmPlayer now plays it.
				bgm[1].Dispose();
				bgm[1] = null;
				bgm[2].Dispose();
				bgm[2] = null;
				
				bos.Cleanup();
				bostex.Dispose();
				bostex = null;
				// Moving to 55 starts a pause; t1 = 1.0 with a step of 0.2 gives about five calls
				// before loading, one more if float rounding leaves a tiny positive value.
				scn = 55;
				t1 = 1.0f;
			}
			else if( scn == 55 )
			{
				// Example: 1.0, 0.8, 0.6, 0.4, 0.2, then about 0 on the fifth call.
				t1 -= 0.2f;
				if( t1 <= 0.0f )
				{
					scn = 33;
					// soundPlayer[4] is played once, at the moment the state moves to 33.
					soundPlayer[4].Play();
				}
			}
			else if( scn == 33 )
			{
				//三毛ボス
				bgm[1] = new Bgm("/Application/s/2ndstg.mp3");
				bgm[2] = new Bgm("/Application/s/2ndboss.mp3");
				
				// The texture is cut into an 8 by 4 grid of tiles; setre(0) is called only after
				// tretex holds the new texture.
				tretex = new TextureInfo(new Texture2D("/Application/g/tre2g2.png",false),new Vector2i(8,4));
				setre(0);
				// The boss sheet is a 6 by 2 grid; sl[3] is rebuilt on this texture because the
				// old list was removed with cleanup in phase 0.
				bostex = new TextureInfo(new Texture2D("/Application/g/boss3.png",false),new Vector2i(6,2));
				sl[3] = new SpriteList(bostex);
				bos = new SpriteTile(); bos.TextureInfo = bostex; bos.TileIndex1D = 0;
				bmv = 1; bmv2 = 1.0f; bmv3 = 0;
				// The quad is sized to one tile's pixels, and CenterSprite shifts it so Position
				// marks its middle.
				bos.Quad.S = bos.CalcSizeInPixels();				
				bos.CenterSprite();
				// box holds the same x as the sprite's new position, 1100.
				box = 1100.0f; bos.Position = new Vector2( box, 272.0f );
				// scn returns to 0, so another call to clear1g would run the teardown again; op
				// restarts at 200 and cnt at 0.
				op = 200; cnt = 0; scn = 0;
				bos.Pivot = new Vector2(0.5f, 0.5f);
				sl[3].AddChild(bos);
				// sl[3] goes back first and sl[0], lsc and lwn after it, which sets their order in
				// the scene; sl[4], added in phase 0, is taken out.
				scene.AddChild(sl[3]);
				scene.AddChild(sl[0]);
				scene.AddChild(lsc);
				scene.AddChild(lwn);
				scene.RemoveChild(sl[4], false);
			}
		}
		
		//クリア2（第2ステージクリア）
		public static void clear2g()
		{
			if( scn == 0 )
			{
				// Same teardown as phase 0 of clear1g; only phase 33 differs.
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[0].CreatePlayer();
				bgmPlayer.Volume = 1.0f;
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
				
				//ボスキャラ初期消去
				sl[3].RemoveChild(bos,true);
				scene.RemoveChild(sl[3],true);
				scene.RemoveChild(sl[0],false);
				scene.RemoveChild(lsc,false);
                scene.RemoveChild(lwn,false);
                
				for( int i = 2 ; i < 5 ; i++ )
				{
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				for( int i = 7 ; i < 10 ; i++ )
				{
					sl[2].RemoveChild(tr[i],true);
					tr[i].Cleanup();
				}
				//滞りなく分離させないと，一緒にトレインを破壊してくれない(1995~2005)及び復活前に消去する必要がある
				scene.RemoveChild(sl[2], true);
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
				t1 = 1.0f;
			}
			else if( scn == 55 )
			{
				t1 -= 0.2f;
				if( t1 <= 0.0f )
				{
					scn = 33;
					soundPlayer[4].Play();
				}
			}
			else if( scn == 33 )
			{
				//トラボス
				bgm[1] = new Bgm("/Application/s/3rdst.mp3");
				bgm[2] = new Bgm("/Application/s/4thbos.mp3");
				
				tretex = new TextureInfo(new Texture2D("/Application/g/treg2.png",false),new Vector2i(8,4));
				setre(0);
				// Unlike clear1g, the boss sheet here is a 4 by 2 grid and op restarts at 300.
				bostex = new TextureInfo(new Texture2D("/Application/g/boss4.png",false),new Vector2i(4,2));
				sl[3] = new SpriteList(bostex);
				bos = new SpriteTile(); bos.TextureInfo = bostex; bos.TileIndex1D = 0;
				bos.Quad.S = bos.CalcSizeInPixels();
				bos.CenterSprite();
				box = 1100.0f; bos.Position = new Vector2( box, 272.0f );
				op = 300; cnt = 0; scn = 0;
				bos.Pivot = new Vector2(0.5f, 0.5f);
				sl[3].AddChild(bos);
				// Each Vector4 is red, green, blue, alpha: the stage is tinted orange-red, with bg
				// and sl[1] at 0.2 alpha while cd and sl[2] stay fully opaque.
				bg.Color = new Vector4(1.0f, 0.5f, 0.0f, 0.2f);
				cd.Color = new Vector4(1.0f, 0.5f, 0.0f, 1.0f);
				sl[1].Color = new Vector4(1.0f, 0.2f, 0.0f, 0.2f);
				sl[2].Color = new Vector4(1.0f, 0.5f, 0.2f, 1.0f);
				scene.AddChild(sl[3]);
				scene.AddChild(sl[0]);
				scene.AddChild(lsc);
				scene.AddChild(lwn);
				scene.RemoveChild(sl[4], false);
			}
		}
	}
}
