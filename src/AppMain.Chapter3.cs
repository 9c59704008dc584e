/*
 * Runs one update step of a boss stage, using shared static state. Each call advances a scene
 * counter (scn) and a step counter (cnt) that set the timeline: intro colour and music fades, a
 * short lead-in, the boss fight, the boss falling away, an enemy burst and a handoff through op.
 * On every call it also scrolls wave objects, moves the 11 player-shot slots (blx/bly/blz) and
 * tests them against enemies, wave targets, the boss and boss shots. It spawns boss shots
 * (tbx/tby/tbz) and checks them and the boss body against the player at (x, y). Several
 * transitions test exact cnt values, so cnt must grow by exactly one per call.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core.Audio;


namespace bridaza
{
	public partial class AppMain
	{
		public static void boss300()
		{
			// a is first the alpha of the cd layer during its crossfade and is later reused for an
			// angle in degrees; b and c are fade progress values.
			float a = 1.0f,b,c;
			
			if(scn < 4)
			{
				if(scn == 0 && cnt > 999 && cnt < 1501)
				{
					// Alpha falls by 0.002 per count, from 1.0 at cnt 1000 to about 0 at cnt 1500,
					// where cd switches to tile 2 and is repositioned.
					a -= 0.002f * (cnt - 1000);
					if(a <= 0.0f)
					{
						cd.TileIndex1D = 2;
						cdx = 1000.0f;
						cdy = 25.0f;
						cdz = -0.25f;
					}
				}
				else if(cd.TileIndex1D == 2 && cnt < 2001)
				{
					// Fades the new cd tile back in, from 0 at cnt 1500 to 1.0 at cnt 2000.
					a = 0.002f * (cnt - 1500);
				}
				//Layer Color
				if(scn == 0 && cnt < 1000)
				{
					// b runs from 0 to about 0.25 over counts 0–999. For example, at cnt 500 b is
					// 0.125, so the bg red channel is 1 - 0.15 = 0.85.
					b = (0.00025f * cnt);
					bg.Color = new Vector4(1.0f - 1.2f * b,  0.5f - 2.0f * b, 0.0f + 2.4f * b, 0.2f + 1.2f * b);
					cd.Color = new Vector4(1.0f - 2.0f * b, 0.5f - 1.6f * b, 0.0f + 1.0f * b, a);
					sl[1].Color = new Vector4(1.0f - 2.0f * b, 0.2f - 0.4f * b, 0.0f + 2.0f * b, 0.2f + 1.2f * b);
					sl[2].Color = new Vector4(1.0f - 1.8f * b, 0.5f - 0.8f * b, 0.2f + 0.6f * b, 1.0f);
				}
				else if(scn == 0 && cnt < 2000)
				{
					// c repeats the same 0 to 0.25 ramp over counts 1000–1999 for the second
					// colour stage.
					c = (0.00025f * (cnt - 1000));
					bg.Color = new Vector4(0.7f - 2.4f * c,  0.0f, 0.6f - 2.0f * c, 0.5f + 2.0f * c);
					cd.Color = new Vector4(0.5f - 1.6f * c,  0.1f, 0.25f, a);
					sl[2].Color = new Vector4(0.5f - 0.8f * c, 0.3f, 0.3f, 1.0f);
				}
				if(cd.TileIndex1D == 2)
				{
					cd.Color = new Vector4(a, a, a, a);
					// When t is 3, cdx moves 1000 left and wraps by +2000 below zero, so it
					// alternates 1000 → 0 → -1000+2000 = 1000.
					if(t == 3)
					{
						cdx -= 1000.0f;
					}
					if(cdx < 0.0f)
					{
						cdx += 2000.0f;
					}
				}
				if(scn > 0)
				{
					a = 1.0f;
					cd.Color = new Vector4(a, a, a, a);
				}
				// Lowers music volume by 0.005 per call over counts 1801–1999. It stops once
				// volume is at or below 0.005, before the track is swapped at cnt 2100.
				if(cnt > 1800 && cnt < 2000 && scn == 0 && bgmPlayer.Volume > 0.005f)
				{
					bgmPlayer.Volume -= 0.005f;
				}
			}
			if(cnt > 0 && cnt < 200 && scn == 1 && bgmPlayer.Volume > 0.005f)
			{
				bgmPlayer.Volume -= 0.005f;
			}
			// Updates wave objects 2–4 and 7–9, using waven or waveng depending on mrmd[3].
			// Outside scenes 2–4 their x positions scroll left by 3, 4 and 5 per call.
			for (int i = 2; i < 5; i++)
			{
				if(mrmd[3] < 2)
				{
					waven(i);
				}
				else
				{
					waveng(i);
				}
				
				if(scn < 2 ||scn > 4)
				{
					tex[i] -= i + 1;
				}
			}
			for (int i = 7; i < 10; i++)
			{
				if(mrmd[3] < 2)
				{
					waven(i);
				}
				else
				{
					waveng(i);
				}
				
				if(scn < 2 ||scn > 4)
				{
					tex[i] -= i - 4;
				}
			}
			
			// blz holds each shot's state. 0 is free, 1 flies along angle blr·π, and a negative
			// value flies backward while dropping by 20 per call. From 2 upward the value is a hit
			// effect.
			for (int i = 0; i < 11; i++)
			{
				
				if(blz[i] == 1)
				{
					blx[i] += 20 * FMath.Cos(Math.Pi * blr[i]);
					bly[i] += 20 * FMath.Sin(Math.Pi * blr[i]);
					blt[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
				}
				if(blz[i] < 0)
				{
					blx[i] -= 20 * FMath.Cos(Math.Pi * blr[i]);
					bly[i] -= 20 * FMath.Sin(Math.Pi * blr[i]);
					blz[i] -= 20;
					blt[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
				}
				
				if(blz[i] > 34 && blz[i] < 51)
				{
					blt[i].Scale = new Vector2(1.0f, 1.0f);
					bly[i] += 1;
					blz[i] += 1;
				}
				if(blz[i] > 49)
				{
					blt[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f - (blz[i] - 50) * 0.1f);
					blz[i] += 1;
					bly[i] += 1;
				}
				// Frees the slot when the effect ends, when the shot leaves the 960×544 screen, or
				// when a backward shot passes -200·bs.
				if(blz[i] == 60 ||blx[i] < 0 ||blx[i] > 960 ||bly[i] > 544 ||bly[i] < 0 ||blz[i] < -200 * bs)
				{
					blx[i] = 0;
					bly[i] = 0;
					blz[i] = 0;
					tbt[i] = 0;
					blr[i] = 0;
					blt[i].Scale = new Vector2(1.0f, 1.0f);
				}
				// Trace of a hit effect: blz climbs by 3 from 2 to 35, then by 1 to 36. The tile
				// step below then sets it to 59. The next call fades alpha to 0.1 and reaches 60,
				// which frees the slot.
				if(blz[i] > 1 && blz[i] < 35)
				{
					blt[i].Scale = new Vector2(1.0f + blz[i] / 10f, 1.0f + blz[i] / 15f);
					blt[i].Rotation = Vector2.Rotation(blz[i] / 50f);
					blz[i] += 3;
					blt[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 0.9f);
				}
				
				blt[i].Position = new Vector2(blx[i], bly[i]);
				
				// The shot's hit height grows by tbt·12 per side. Only flying shots (1 or
				// negative) against enemies with enz above 0 count. Setting j to 50 limits each
				// shot to one enemy per call.
				for (int j = 0; j < 50; j++)
				{
					
					float hitY = eny[j];
					int hitW = 25;
					int hitH = 25;
					if(eni[j] == 42)
					{
						// Type 42 enemies bob vertically with x, so the test uses the shifted y.
						// Types 102 and 117 get larger wide or tall boxes.
						hitY += FMath.Sin(enx[j] / 50) * 50;
					}
					if(eni[j] == 102)
					{
						hitW = 60;
						hitH = 40;
					}
					if(eni[j] == 117)
					{
						hitW = 40;
						hitH = 60;
					}
					if(enx[j] - hitW < blx[i] && enx[j] + hitW > blx[i] && hitY - hitH < bly[i] + tbt[i] * 12 && hitY + hitH > bly[i] - tbt[i] * 12)
					{
						if(blz[i] == 1 ||blz[i] < 0)
						{
							if(enz[j] > 0)
							{
								blz[i] = 2;
								tbt[i] = 0;
								enz[j]--;
								if(enz[j] < 1)
								{
									// An enemy whose enz drops below 1 is nudged 20 down.
									eny[j] += 20;
								}
								soundPlayer[1].Play();
								j = 50;
							}
						}
					}
				}
				for (int j = 0; j < 50; j++)
				{
					// Enemies of types 1–11 are tested at a wavy x offset. A hit from the tc box
					// or a shot moves them into types 13–23 and freezes x at that offset.
					float enemyX = enx[j] + FMath.Sin(eny[j] / 10) * 10 - eny[j];
					
					if(eni[j] > 0 && eni[j] < 12 && enemyX -20 < tcx + 20 && enemyX + 20 > tcx - 20 && eny[j] - 20 < tcy + 20 && eny[j] + 20 > tcy - 20)
					{
						eni[j] += 12;
						enz[j] = -1;
						enx[j] = enemyX;
						j = 50;
					}
					else if(eni[j] > 0 && eni[j] < 12 &&  enemyX - 20 < blx[i] && enemyX + 20 > blx[i] && eny[j] - 20 < bly[i] && eny[j] + 20 > bly[i])
					{
						blz[i] = 2;
						tbt[i] = 0;
						eni[j] += 12;
						enz[j] = -1;
						enx[j] = enemyX;
						soundPlayer[1].Play();
						j = 50;
					}
				}
				// Wave targets 4 and 9 take hits only while on tiles 8–15, still holding tez1
				// hits, in the mrmd[3] > 1 mode, and left of x 840. Their hit box is 120 units
				// each side.
				if(tr[4].TileIndex1D >= 8 && tr[4].TileIndex1D <= 15 && tez1[4] > 0 && mrmd[3] > 1 && tex[4] < 840 && tex[4] - 120 < blx[i] && tex[4] + 120 > blx[i] && tey[4] - 120 < bly[i] + tbt[i] * 12 && tey[4] + 120 > bly[i] - tbt[i] * 12)
				{
					if(blz[i] == 1 ||blz[i] < 0)
					{
						blz[i] = 2;
						tbt[i] = 0;
						tez1[4]--;
						soundPlayer[7].Play();
					}
				}
				if(tr[9].TileIndex1D >= 8 && tr[9].TileIndex1D <= 15 && tez1[9] > 0 && mrmd[3] > 1 && tex[9] < 840 && tex[9] - 120 < blx[i] && tex[9] + 120 > blx[i] && tey[9] - 120 < bly[i] + tbt[i] * 12 && tey[9] + 120 > bly[i] - tbt[i] * 12)
				{
					if(blz[i] == 1 ||blz[i] < 0)
					{
						blz[i] = 2;
						tbt[i] = 0;
						tez1[9]--;
						soundPlayer[7].Play();
					}
				}
				if(bos.TileIndex1D > 0 && boy - 100 < bly[i] + tbt[i] * 12 && boy + 100 > bly[i] - tbt[i] * 12 && box - 100 < blx[i] && box + 100 > blx[i] && scn == 3)
				{
					if(blz[i] == 1 ||blz[i] < 0)
					{
						if(boz > 0.00f)
						{
							// Forward shots deal 0.005, doubled to 0.01 of boz, so 100 hits take
							// boz from 1.0 to 0. A backward shot with tbt 3 and bs 2 deals
							// (0.005+0.003+0.002)·2 = 0.02.
							float damage = 0.005f;
							if(blz[i] < 0)
							{
								damage += 0.001f * tbt[i] + 0.001f * bs;
							}
							boz -= damage * 2;
							blz[i] = 2;
							tbt[i] = 0;
							soundPlayer[1].Play();
						}
					}
				}
				int tile = 0;
				// While tb is above 0, a flying shot charges: tbt rises by one every other call
				// (even t) until it reaches tb, and the tile becomes 24 + tbt.
				if(tb > 0 && (blz[i] == 1 || blz[i] < 0))
				{
					if(tb > tbt[i])
					{
						if(t % 2 == 0)
						{
							tbt[i] += 1;
						}
					}
					tile = 24 + tbt[i];
				}
				else if(tb == 0 && tbt[i] > 0)
				{
					tile = 24 + tbt[i];
				}
				else if(blz[i] == 1 || blz[i] < 0)
				{
					tile = 15;
				}
				else if(blz[i] > 3 && blz[i] < 36)
				{
					tile = 16;
				}
				else if(blz[i] > 35)
				{
					blz[i] = 59;
					tile = 16;
				}
				blt[i].TileIndex1D = tile;
				if(tbt[i] > 0 && blz[i] == 1)
				{
					// Charged shots point straight up when flying forward and straight down when
					// flying backward. Uncharged shots follow blr.
					blt[i].Rotation = Vector2.Rotation(Math.Pi / -2);
				}
				else if(blz[i] == 1)
				{
					blt[i].Rotation = Vector2.Rotation(Math.Pi * blr[i]);
				}
				else if(tbt[i] > 0 && blz[i] < 0)
				{
					blt[i].Rotation = Vector2.Rotation(Math.Pi / 2);
				}
				else if(blz[i] < 0)
				{
					blt[i].Rotation = Vector2.Rotation(Math.Pi * blr[i] - Math.Pi);
				}
			}
			float  an = 0.0f;
			float  vg = 0.0f;
			// A boss shot spawns with a 1-in-10 chance per call in scene 3 while the boss is idle
			// (tile 0) and t3 is 0. It takes the first free slot, and i = 50 ends the search.
			if(r.Next(10) == 0  && scn == 3 && bos.TileIndex1D == 0)
			{
				for (int i = 0; i < 30; i++)
				{
					if(tbz[i] == 0 && t3 == 0.0f)
					{
						t1 = i;
						tbz[i] = 23;
						// Adding 180 to the boss-to-player angle here and again at 363 cancels
						// out. The shot is placed vg units from the boss along the direction
						// toward the player.
						an = 180 +  (FMath.Atan2(y - boy, x - box)) * 180 / Math.Pi;
						if(box >=x && boy >= y)
						{
							// vg is the larger of the boss's distances to the two screen edges on
							// the player's side, so the shot starts at or past the screen edge.
							if(box >=boy)
							{
								vg = box;
							}
							else
							{
								vg = boy;
							}
							
						}
						else if(box < x && boy >= y)
						{
							if(960 - box >= boy)
							{
								vg = 960 - box;
							}
							else
							{
								vg = boy;
							}
							
						}
						else if(box >=x && boy < y)
						{
							if(box >=544- boy)
							{
								vg = box;
							}
							else
							{
								vg = 544 - boy;
							}
							
						}
						else if(box < x && boy < y)
						{
							if(960 - box >= 544- boy)
							{
								vg = 960 - box;
							}
							else
							{
								vg = 544 - boy;
							}
						}	
						tbx[i] = box + vg * FMath.Cos((Math.Pi / 180.0f) * (180 + an));
						tby[i] = boy + vg * FMath.Sin((Math.Pi / 180.0f) * (180 + an));
						// tbr is the spawn-to-boss angle plus 180, so the movement below (180 +
						// tbr) carries the shot back toward the boss, crossing the player's line.
						tbr[i] = 180 +  (FMath.Atan2(boy - tby[i] , box - tbx[i])) * 180 / Math.Pi;
						i = 50;
					}
				}
			}
			for (int i = 0; i < 30; i++)
			{
				if(tbz[i] > 0)
				{
					tbx[i] += 5 * FMath.Cos((Math.Pi / 180.0f) * (180 + tbr[i]));
					tby[i] += 5 * FMath.Sin((Math.Pi / 180.0f) * (180 + tbr[i]));
					tbl[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
				}
				// Boss shots past these bounds free their slot.
				if(tbx[i] > 1000 || tbx[i] < -40 || tby[i] > 1000 || tby[i] < -500)
				{
					tbx[i] = 0;
					tby[i] = 0;
					tbz[i] = 0;
					tbr[i] = 0;
				}
				else if(scn >= 3 && tbl[i].TileIndex1D == 23)
				{
					for (int j = 0; j < 11; j++)
					{
						// Player shots cancel tile-23 boss shots: the boss shot is cleared and the
						// player shot turns into a hit effect.
						if(tby[i] - 20 < bly[j]  + tbt[j] * 12 && tby[i] + 20 > bly[j] - tbt[j] * 12 && tbx[i]  - 20 < blx[j]  && tbx[i] + 20 > blx[j]  && blz[j] < 2)
						{
							tbx[i] = 0;
							tby[i] = 0;
							tbz[i] = 0;
							tbr[i] = 0;
							blz[j] = 2;
							tbt[j] = 0;
							soundPlayer[1].Play();
							j = 11;
						}
					}
				}
			// The player hit box is 16 units each side, or 25 for tile-23 shots.
			int hitSize = 16;
			if(tbz[i] == 23)
			{
				hitSize = 25;
			}
			// t3 of 0 means the player can be hit. Setting t3 to 0.001 starts the hit state, sp
			// loses one, and slot 10 shows the hit effect at the impact point.
			if(t3 == 0.0f && tbx[i] - hitSize < x && tbx[i] + hitSize > x && tby[i] - hitSize < y && tby[i] + hitSize > y)
			{
				blx[10] = tbx[i];
				bly[10] = tby[i];
				blz[10] = 2;
				t3 = 0.001f;
				sp -= 1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
				tbx[i] = 0;
				tby[i] = 0;
				tbz[i] = 0;
				tbr[i] = 0;
			}
			
				tbl[i].Position = new Vector2(tbx[i], tby[i]);
				tbl[i].TileIndex1D = tbz[i];
				if(tbl[i].TileIndex1D == 23 && scn >= 3)
				{
					tbl[i].Rotation = Vector2.Rotation((Math.Pi / 180.0f) * (180 + tbr[i]));
				}
			}
			// Touching the boss body within 100 units in scene 3 costs sp the same way.
			if(bos.TileIndex1D > 0 && boy - 100 < y && boy + 100 > y && box - 100 < x && box + 100 > x && scn == 3 && t3 == 0)
			{
				if(boz > 0.00f)
				{
					blx[10] = x;
					bly[10] = y;
					blz[10] = 2;
					t3 = 0.001f;
					sp -= 1;
					soundPlayer[5].Play();
					soundPlayer[1].Play();
				}
			}
			
			cnt += 1;
			// Scene 0 lasts 9000 counts. The music switches to bgm[1] at cnt 2100, and scene 1
			// switches to bgm[2] and starts the fight (scene 3) at cnt 400.
			if(cnt > 9000 && scn == 0)
			{
				scn = 1;
				cnt = 0;
			}
			if(scn == 0 && cnt == 2100)
			{
				bos.Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
				bgmPlayer.Stop();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[1].CreatePlayer();
				bgmPlayer.Play();
				bgmPlayer.Loop = true;
			}
			if(scn == 1 && cnt == 400)
			{
				scn = 3;
				bmv = 1;
				bmv2 = 1;
				bmv3 = 0;
				bgmPlayer.Stop();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Dispose();
				bgmPlayer = null;
				bgmPlayer = bgm[2].CreatePlayer();
				bgmPlayer.Play();
				bgmPlayer.Loop = true;
			}
			if(scn == 1 && cnt < 300)
			{
				bos.Position = new Vector2(box,boy);
				bos.Rotation = Vector2.Rotation(0);
				// During the first 300 counts of scene 1, the boss is pinned in place and slot 50
				// gets a type-82 enemy at the player if it is empty.
				if(eni[50] == 0)
				{
					enz[50] = -1;
					enx[50] = x;
					eny[50] = y;
					eni[50]  = 82;
					soundPlayer[6].Play();
				}
			}
			else if(scn == 3 && boz <= 0.0f)
			{
				// Boss defeated: scene 4 starts from cnt 0 and the music is stopped.
				scn = 4;
				cnt = 0;
				bos.Rotation = Vector2.Rotation(0);
				bgmPlayer.Stop();
				bgmPlayer.Dispose();
			}
			else if(scn == 4)
			{
				bos.Rotation = Vector2.Rotation(1.57f + (cnt - 600) * 0.08f);
				// The boss spins and rises by cnt²/5, so at cnt 40 it is about 320 above boy. Once
				// it is above -200, scene 5 begins with boz refilled.
				bos.Position = new Vector2(box,boy - cnt * cnt / 5);
				sl[3].Color = new Vector4(1.0f, 1.0f, 1.0f, 0.75f);
				if(boy - cnt * cnt / 5 < -200)
				{
					scn = 5;
					cnt = 0;
					boz = 1.0f;
					bmv3 = 0;
					bos.TileIndex1D = bos.TileIndex1D;
					
					sl[3].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
				}
			}
			else if(scn == 5 && cnt < 200 && cnt % 4 == 0)
			{
				// Every 4th count below 200 fills enemy slot cnt/4 (0–49) with a random type 45–51
				// at the top of the screen.
				int slot = cnt / 4;
				eni[slot] = r.Next(7) + 45;
				eny[slot] = 0;
				enz[slot] = -1;
				enx[slot] = r.Next(500, 900);
				soundPlayer[1].Play();
			}
			else if(scn == 5 && cnt == 500 && mrmd[3] < 2)
			{
				// At cnt 500 in the mrmd[3] < 2 mode, play returns to scene 0 with op 45.
				// Otherwise it returns at cnt 507 with op 33 and cnt reset.
				op = 45;
				scn = 0;
			}
			else if(scn == 5 && cnt == 507)
			{
				scn = 0;
				cnt = 0;
				op = 33;
			}
			// bmv3 rises one level per 0.125 of boss health lost, one level per call, up to 7. For
			// example, boz 0.6 reaches level 3 after three calls.
			if(boz < 0.875f && bmv3 == 0)
			{
				bmv3 = 1;
			}
			if(boz < 0.750f && bmv3 == 1)
			{
				bmv3 = 2;
			}
			if(boz < 0.625f && bmv3 == 2)
			{
				bmv3 = 3;
			}
			if(boz < 0.500f && bmv3 == 3)
			{
				bmv3 = 4;
			}
			if(boz < 0.375f && bmv3 == 4)
			{
				bmv3 = 5;
			}
			if(boz < 0.250f && bmv3 == 5)
			{
				bmv3 = 6;
			}
			if(boz < 0.125f && bmv3 == 6)
			{
				bmv3 = 7;
			}
			// While dashing (bmv 3), the boss tile animates on t 0, cycling 1–3 or 5–7.
			if(bos.TileIndex1D > 0 && t == 0  && bmv == 3)
			{
				bos.TileIndex1D += 1;
			}
			if(bos.TileIndex1D == 4)
			{
				bos.TileIndex1D = 1;
			}
			if(bos.TileIndex1D == 8)
			{
				bos.TileIndex1D = 5;
			}
			// When the idle boss is within 50 of the player, it jumps to one of the bmv3 + 1
			// unlocked offsets, faces the player and starts a dash. imf selects the 5–7 tile set.
			if(bos.TileIndex1D == 0 && FMath.Abs(x - box) < 50 && FMath.Abs(y - boy) < 50)
			{
				int imf = 0;
				int zz = r.Next(bmv3 + 1);
				switch(zz)
				{
					case 0:
						box = x + 300;
						if(boz > 0.995f)
						{
							// Case 0 at nearly full health restarts cnt and begins the bmv 2
							// fade-in. In this method bmv reaches 3, which enables dashing and
							// animation, only after that fade.
							cnt = 0;
							sl[3].Color = new Vector4(0.005f * cnt, 0.005f * cnt, 0.005f * cnt, 0.005f * cnt);
							bmv = 2;
						}
						break;
					case 1:
						box = x - 350;
						imf = 4;
						break;
					case 2:
						boy = y - 300;
						break;
					case 3:
						boy += 300;
						break;
					case 4:
						boy = y - 250;
						box = x + 250;
						break;
					case 5:
						box = x + 250;
						boy = y + 250;
						break;
					case 6:
						box = x - 250;
						boy = y + 250;
						imf = 4;
					break;
					case 7:
						box = x - 250;
						boy = y - 250;
						imf = 4;
						break;
					default:
					break;
				}
				// Converts the boss-to-player direction to degrees and stores it as radians in
				// bmv2, which the dash then follows.
				a = FMath.Atan2(y - boy, x - box) * 180 / Math.Pi;
				bos.Rotation = Vector2.Rotation((Math.Pi / 180.0f) * (180 + a));
				bmv2 = (Math.Pi / 180.0f) * a;
				box += 1 * FMath.Cos(bmv2);
				boy += 1 * FMath.Sin(bmv2);
				bos.TileIndex1D = 1 + imf;
			}
			if(bos.TileIndex1D == 0 && scn == 3)
			{
				// The idle boss creeps 1 unit per call toward the player.
				a = FMath.Atan2(y - boy, x - box) * 180 / Math.Pi;
				bmv2 = (Math.Pi / 180.0f) * a;
				box += 1 * FMath.Cos(bmv2);
				boy += 1 * FMath.Sin(bmv2);
			}
			if(bos.TileIndex1D > 0)
			{
				if(scn == 3 || scn > 9)
				{
				if(bmv == 3)
				{
				// The dash moves 7 units per call along bmv2.
				box += 7 * FMath.Cos(bmv2);
				boy += 7 * FMath.Sin(bmv2);
				}
				}
			}
			
			// A boss more than 200 units off screen in scene 3 resets to idle at the right edge
			// (1160, 272).
			if(box + 200 < 0 || box - 200 > 1000 || boy + 200 < 0 || boy - 200 > 550)
			{
				if(scn == 3)
				{
					bos.TileIndex1D = 0;
					box = 1160;
					boy = 272;
					bos.Rotation = Vector2.Rotation(0);
				}
			}
			if(bmv == 2 && cnt < 51)
			{
				// The sl[3] fade-in goes from 0 to 1.0 over 50 counts.
				sl[3].Color = new Vector4(0.02f * cnt, 0.02f * cnt, 0.02f * cnt, 0.02f * cnt);
			}
			else if(bmv == 2 && cnt > 50)
			{
				bmv = 3;
			}
			if(scn == 3 || scn > 9)
			{
				bos.Position = new Vector2(box,boy);
			}
			if(scn == 3 && boz > 0)
			{
				ste[5].TileIndex1D = 43;
				ste[9].TileIndex1D = 44;
				// The health bar's x-scale equals boz.
				ste[9].Scale = new Vector2(boz, 1.0f);
			}
			else
			{
				ste[5].TileIndex1D = 0;
				ste[9].TileIndex1D = 0;
				ste[9].Scale = new Vector2(1.0f, 1.0f);
			}
			// Past scene 10, end2 runs once the player is out of the hit state.
			if(scn > 10 && t3 == 0)
			{
				end2();
			}
		}
	}
}
