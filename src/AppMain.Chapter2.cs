/*
 * Runs one frame of a boss stage, with `scn` as the phase and `cnt` as the frame count within it.
 * Phase 0 fades the backdrop and music, phase 1 brings the boss in, phase 3 is the fight, phase 4
 * drops the defeated boss off screen, and phase 5 spawns a wave before handing off through `op`.
 * Each frame it also scrolls the wave layers, moves the eleven player shots and tests them against
 * enemies, targets and the boss. It then moves the boss's thirty aimed shots and sets the boss's
 * damage tiles and health bar. Most arrays are shared fields.
 */
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Graphics;

namespace bridaza
{
    public partial class AppMain
	{
		public static void boss200() {
			if(scn == 0) {
				// The tint grows by 0.00025 per frame, so at `cnt` 2000 it is 0.5: green drops to
				// 0.5, blue to 0 and backdrop alpha to 0.2.
				float fade = 0.00025f * cnt;
				float alpha = 1.0f; 
				if(scn == 0 && cnt < 501) {
					// Alpha reaches 0 at `cnt` 500 (1 - 0.002 * 500), when `cd` swaps to tile 1
					// and moves. From 501 to 1000 the next branch fades it back in to 1.0.
					alpha -= 0.002f * cnt;
					if(alpha <= 0) {
						cd.TileIndex1D = 1;
                        cdy = 25.0f;
                        cdz = 1.75f;
					}
				}
				else if(cd.TileIndex1D == 1 && cnt < 1001) {
					alpha = 0.002f * (cnt - 500);
				}
				if(scn == 0 && cnt < 2000) {
                    bg.Color = new Vector4(1.0f,1.0f - fade,1.0f - fade * 2,1.0f - fade * 1.6f);
                    cd.Color = new Vector4(1.0f, 1.0f - fade, 1.0f - fade * 2, alpha);
                    sl[1].Color = new Vector4(1.0f,1.0f - fade * 1.6f,1.0f - fade * 2,1.0f - fade * 1.6f);
					sl[2].Color = new Vector4(1.0f, 1.0f - fade, 1.0f - fade * 1.6f,1.0f);
				}
				// The volume drops by 0.005 per frame and stops once it is at or below 0.005, so
				// it never goes negative.
				if(cnt > 1800 && cnt < 2000 && scn == 0 && bgmPlayer.Volume > 0.005f) {
					bgmPlayer.Volume -= 0.005f;
				}
			}
			if(cnt > 0 && cnt < 200 && scn == 1 && bgmPlayer.Volume > 0.005f) {
				bgmPlayer.Volume -= 0.005f;
			}
			// Layer pairs 2/7, 3/8 and 4/9 scroll left at 3, 4 and 5 pixels per frame. Scrolling
			// stops in phases 2 to 4.
			for(int i2 = 2; i2 < 5; i2++){
				if(mrmd[3] < 2) { 
					waven2(i2);
                } else { 
					waveng(i2);
				}
				if(scn < 2 || scn > 4) {
					tex[i2] -= i2 + 1;
				}
			}
			for(int i2 = 7; i2 < 10; i2++){
				if(mrmd[3] < 2) {
					waven2(i2);
                }  else { 
					waveng(i2);
				}
				if(scn < 2 || scn > 4) { 
					tex[i2] -= i2 - 4;
				}
			}
			// `blz` is each shot's state: 1 flies along `blr * pi`, a negative value flies the
			// other way and drops by 20 per frame, and values from 2 upward run the hit burst.
			// `tbt` is the charge level.
			for(int i2 = 0; i2 < 11; i2++){
				if(blz[i2] == 1) {
                    blx[i2] += 20.0f * FMath.Cos(Math.Pi * blr[i2]);
                    bly[i2] += 20.0f * FMath.Sin(Math.Pi * blr[i2]);
                    blt[i2].Color = new Sce.PlayStation.Core.Vector4(1.0f, 1.0f, 1.0f, 1.0f);
				}
				if(blz[i2] < 0) {
                    blx[i2] -= 20.0f * FMath.Cos(Math.Pi * blr[i2]);
                    bly[i2] -= 20.0f * FMath.Sin(Math.Pi * blr[i2]);
                    blz[i2] -= 20;
                    blt[i2].Color = new Sce.PlayStation.Core.Vector4(1.0f, 1.0f, 1.0f, 1.0f);
				}
				if(blz[i2] > 34 && blz[i2] < 51) {
					blt[i2].Scale = new Vector2(1.0f,1.0f);
					bly[i2]++;
					blz[i2]++;
				}
				if(blz[i2] > 49) {
					blt[i2].Color = new Vector4(1.0f,1.0f,1.0f,1.0f - (blz[i2] - 50) * 0.1f);
					blz[i2]++;
					bly[i2]++;
				}
				// Clears the shot when `blz` equals 60, when it leaves the 960x544 screen, or when
				// a backward shot's count falls below `bs * -200`.
				if(blz[i2] == 60 || blx[i2] < 0.0f || blx[i2] > 960.0f || bly[i2] > 544.0f || bly[i2] < 0.0f || blz[i2] < bs * -200) {
					blx[i2] = 0.0f;
					bly[i2] = 0.0f;
					blz[i2] = 0;
					tbt[i2] = 0;
					blr[i2] = 0.0f;
					blt[i2].Scale = new Vector2(1.0f,1.0f);
				}
				// The burst grows the sprite and adds 3 per frame: 2, 5, … 35. At 35 the branch
				// above takes over.
				if(blz[i2] > 1 && blz[i2] < 35) {
					blt[i2].Scale = new Vector2(1.0f + blz[i2] / 10f,1.0f + blz[i2] / 15f);
					blt[i2].Rotation = Vector2.Rotation(blz[i2] / 50f);
					blz[i2] += 3;
					blt[i2].Color = new Vector4(1.0f,1.0f,1.0f,0.9f);
				}
				blt[i2].Position = new Vector2(blx[i2], bly[i2]);
				// A charged shot's hit box reaches `tbt * 12` up and down. Only a flying shot
				// (`blz` 1 or negative) can hurt an enemy that still has `enz` above 0. Setting
				// `i` to 50 ends the scan, so one shot damages at most one enemy per frame.
				for(int i = 0; i < 50; i++) {
                    float hitY = eny[i];
                    int hitW = 25;
                    int hitH = 25;
					// Type 42 bobs on a sine of its x. Types 102 and 117 use larger boxes than the
					// default 25x25 half-size.
					if(eni[i] == 42) {
                        hitY += FMath.Sin(enx[i] / 50.0f) * 50.0f;
					}
					if(eni[i] == 102) {
						hitW = 60;
						hitH = 40;
					}
					if(eni[i] == 117) {
						hitW = 40;
						hitH = 60;
					}
					if(enx[i] - hitW < blx[i2] && enx[i] + hitW > blx[i2] && hitY - hitH < bly[i2] + tbt[i2] * 12 && hitY + hitH > bly[i2] - tbt[i2] * 12) {
						if(blz[i2] == 1 || blz[i2] < 0) {
							if(enz[i] > 0) {
								blz[i2] = 2;
								tbt[i2] = 0;
								enz[i]--;
								if(enz[i] < 1) {
									eny[i] += 20.0f;
								}
								soundPlayer[1].Play();
								i = 50;
							}
						}
					}
				}
				for(int i = 0; i < 50; i++) {
                    // Types 1 to 11 are drawn at this skewed x. On a hit the value is written back
                    // to `enx` so the enemy stays put after `eni` moves up by 12.
                    float enemyX = enx[i] + FMath.Sin(eny[i] / 10.0f) * 10.0f - eny[i];
					if(eni[i] > 0 && eni[i] < 12 && enemyX - 20.0f < tcx + 20 && enemyX + 20.0f > tcx - 20 && eny[i] - 20.0f < tcy + 20 && eny[i] + 20.0f > tcy - 20) {
						eni[i] += 12;
						enz[i] = -1;
						enx[i] = enemyX;
						i = 50;
					}
                    else if(eni[i] > 0 && eni[i] < 12 && enemyX - 20.0f < blx[i2] && enemyX + 20.0f > blx[i2] && eny[i] - 20.0f < bly[i2] && eny[i] + 20.0f > bly[i2]) {
						blz[i2] = 2;
						tbt[i2] = 0;
						eni[i] += 12;
						enz[i] = -1;
						enx[i] = enemyX;
						soundPlayer[1].Play();
						i = 50;
					}
				}
				// Targets 4 and 9 take hits only while their tile is 8 to 15, they have `tez1`
				// left, `mrmd[3]` is above 1 and they are left of x 840. Their box is 120 each
				// way.
				if(tr[4].TileIndex1D >= 8 && tr[4].TileIndex1D <= 15 && tez1[4] > 0 && mrmd[3] > 1 && tex[4] < 840.0f &&  tex[4] - 120.0f < blx[i2] && tex[4] + 120.0f > blx[i2] && tey[4] - 120.0f < bly[i2] + tbt[i2] * 12 && tey[4] + 120.0f > bly[i2] - tbt[i2] * 12) {
					if(blz[i2] == 1 || blz[i2] < 0) {
						blz[i2] = 2;
						tbt[i2] = 0;
						tez1[4]--;
						soundPlayer[7].Play();
					}
				}
				if(tr[9].TileIndex1D >= 8 && tr[9].TileIndex1D <= 15 && tez1[9] > 0 && mrmd[3] > 1 && tex[9] < 840.0f && tex[9] - 120.0f < blx[i2] && tex[9] + 120.0f > blx[i2] && tey[9] - 120.0f < bly[i2] + tbt[i2] * 12 && tey[9] + 120.0f > bly[i2] - tbt[i2] * 12) {
					if(blz[i2] == 1 || blz[i2] < 0) {
						blz[i2] = 2;
						tbt[i2] = 0;
						tez1[9]--;
						soundPlayer[7].Play();
					}
				}
                    float damage = 0.002f;
				// The boss box grows with damage stage `bmv3`. With `bmv3` at 2, it spans 70 left
				// to 40 right and 60 up and down.
				if(boy - (30 + bmv3 * 15) < bly[i2] + tbt[i2] * 12 && boy + 30.0f + bmv3 * 15 > bly[i2] - tbt[i2] * 12 && box - (40 + bmv3 * 20) < blx[i2] && box + 20.0f + bmv3 * 10 > blx[i2] && scn == 3 ){
					if(blz[i2] == 1 || blz[i2] < 0) {
						if(boz > 0.0f) {
                            // Backward shots with a nonzero angle hit harder. With `bs` 1 and `rd`
                            // 0, damage is 0.003, so `boz` loses 0.006.
                            if (blz[i2] < 0 && blr[i2] != 0.0f)
                            {
                                damage += bs * 0.001f + rd * 0.001f;
                            }
                            boz -= damage * 2.0f;
							blz[i2] = 2;
							tbt[i2] = 0;
							soundPlayer[1].Play();
						}
					}
				}
				int tile = 0;
				// A shot gains one charge level every second `t` tick until it reaches `tb`.
				// Charged shots use tile 24 + level.
				if(tb > 0 && (blz[i2] == 1 || blz[i2] < 0)) {
					if(tb > tbt[i2] && t % 2 == 0) {
						tbt[i2]++;
					}
					tile = 24 + tbt[i2];
				}
				else if(tb == 0 && tbt[i2] > 0) {
					tile = 24 + tbt[i2];
				}
				else if(blz[i2] == 1 || blz[i2] < 0) {
					tile = 15;
				}
				else if(blz[i2] > 3 && blz[i2] < 36) {
					tile = 16;
				}
				else if(blz[i2] > 35) {
					blz[i2] = 59;
					tile = 16;
				}
				blt[i2].TileIndex1D = tile;
				// Charged shots get a fixed facing. Uncharged backward shots turn by -pi to face
				// the way they move.
				if(tbt[i2] > 0 && blz[i2] == 1) {
					blt[i2].Rotation = Vector2.Rotation(-Math.Pi / 2.0f);
				}
				else if(blz[i2] == 1) {
					blt[i2].Rotation = Vector2.Rotation(Math.Pi * blr[i2]);
				}
				else if(tbt[i2] > 0 && blz[i2] < 0) {
					blt[i2].Rotation = Vector2.Rotation(Math.Pi / 2.0f);
				}
				else if(blz[i2] < 0) {
					blt[i2].Rotation = Vector2.Rotation(Math.Pi * blr[i2] - Math.Pi);
				}
			}
			// Roughly one frame in ten, the boss fires from the first free slot, aimed at the
			// player's current `x`,`y`. It only fires while `t3` is 0.
			if(r.Next(10) == 9 && scn == 3) {
				for(int i = 0; i < 30; i++) {
					if(tbz[i] == 0 && t3 == 0.0f) {
						tbz[i] = 18;
						tbx[i] = box - 40.0f;
						tby[i] = boy;
						tbr[i] = 180.0f + FMath.Atan2(y - boy,x - box) * 180.0f / Math.Pi;
						i = 50;
					}
				}
			}
			for(int i = 0; i < 30; i++) {
				if(tbz[i] > 0) {
                    tbx[i] += 5.0f * FMath.Cos(Math.Pi / 180.0f * (180.0f + tbr[i]));
                    tby[i] += 5.0f * FMath.Sin(Math.Pi / 180.0f * (180.0f + tbr[i]));
					tbl[i].Color = new Vector4(1.0f,1.0f,1.0f,1.0f);
				}
				if(tbx[i] > 960.0f || tbx[i] < 0.0f || tby[i] > 544.0f || tby[i] < 0.0f) {
					tbx[i] = 0.0f;
					tby[i] = 0.0f;
					tbz[i] = 0;
					tbr[i] = 0.0f;
				}
				int hitSize = 16;
				// A hit moves burst slot 10 to the contact point and starts the `t3` timer, which
				// blocks further hits and boss fire while nonzero. It also decrements `sp` and
				// frees the shot.
				if(t3 == 0.0f && tbx[i] - hitSize < x && tbx[i] + hitSize > x && tby[i] - hitSize < y && tby[i] + hitSize > y) {
					blx[10] = tbx[i];
					bly[10] = tby[i];
					blz[10] = 2;
                    t3 = 0.001f;
					sp--;
					soundPlayer[5].Play();
					soundPlayer[1].Play();
					tbx[i] = 0.0f;
					tby[i] = 0.0f;
					tbz[i] = 0;
					tbr[i] = 0.0f;
				}
				tbl[i].Position = new Vector2(tbx[i], tby[i]);
				tbl[i].TileIndex1D = tbz[i];
				if(tbl[i].TileIndex1D == 18 && scn >= 3) {
					tbl[i].Rotation = Vector2.Rotation(Math.Pi / 180.0f * (180.0f + tbr[i]));
				}
			}
			// Touching the boss body has the same effect as being shot, using the same
			// damage-scaled box.
			if(boy - (30 + bmv3 * 15) < y && boy + 30.0f + bmv3 * 15 > y && box - (40 + bmv3 * 20) < x && box + 20.0f + bmv3 * 10 > x && scn == 3 && t3 == 0.0f && boz > 0.0f) {
				blx[10] = x;
				bly[10] = y;
				blz[10] = 2;
                t3 = 0.001f;
				sp--;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			cnt++;
			if(cnt > 9000 && scn == 0) {
				scn = 1;
				cnt = 0;
			}
			// At frame 2100 the boss sprite becomes opaque and the faded track is replaced by a
			// looping `bgm[1]`.
			if(scn == 0 && cnt == 2100) {
				bos.Color = new Vector4(1.0f,1.0f,1.0f,1.0f);
			    bgmPlayer.Stop();
				bgmPlayer.Volume = 1.0f;
				bgmPlayer.Dispose();
                bgmPlayer = null;
                bgmPlayer = bgm[1].CreatePlayer();
                bgmPlayer.Play();
                bgmPlayer.Loop = true;
			}
			// Phase 1 ends at frame 400, going straight to phase 3 with the boss moving right and
			// down and `bgm[2]` looping.
			if(scn == 1 && cnt == 400) {
				scn = 3;
				bmv = 1;
				bmv2 = 1.0f;
				bmv3 = 0;
                boz -= 0.002f;
				bgmPlayer.Stop();
                bgmPlayer.Volume = 1.0f;
                bgmPlayer.Dispose();
                bgmPlayer = null;
                bgmPlayer = bgm[2].CreatePlayer();
                bgmPlayer.Play();
                bgmPlayer.Loop = true;
			}
			if(scn == 1 && cnt < 300) {
				box--;
				bos.Position = new Vector2(box,boy);
				// Slot 50 lies outside the 0–49 scans above. Here it is given type 82 at the
				// player's position, once while it is empty.
				if(eni[50] == 0) {
					enz[50] = -1;
					enx[50] = x;
					eny[50] = y;
					eni[50] = 82;
					soundPlayer[6].Play();
				}
			}
			else if((scn == 3 && boz > 0.0f) || (boz < 1.0f && scn > 9)) {
				// The boss bounces at 7.5 pixels per frame inside x 50–1000 and y 50–500.
				boy += bmv2 * 7.5f;
				box += bmv * 7.5f;
				if(boy > 500.0f) {
					boy = 500.0f;
					bmv2 = -1.0f;
				}
				if(boy < 50.0f) {
					boy = 50.0f;
					bmv2 = 1.0f;
				}
				if(box > 1000.0f) {
					box = 1000.0f;
					bmv = -1;
				}
				if(box < 50.0f) {
					box = 50.0f;
					bmv = 1;
				}
				bos.Position = new Vector2(box,boy);
			}
		 	else if(scn == 3 && boz <= 0.0f) {
				scn = 4;
				cnt = 0;
				bgmPlayer.Stop();
				bgmPlayer.Dispose();
			}
			else if(scn == 4) {
				bos.Rotation = Vector2.Rotation(1.57f + (cnt - 600) * 0.08f);
				// The fall offset is `cnt * cnt / 5`. With `boy` at 272 it first passes 472 at
				// `cnt` 49 (2401 / 5 = 480), which moves the stage to phase 5.
				bos.Position = new Vector2(box, boy - cnt * cnt / 5);
				sl[3].Color = new Vector4(1.0f,1.0f,1.0f,0.75f);
				if(boy - cnt * cnt / 5< -200.0f) {
					scn = 5;
					cnt = 0;
					box = 130.0f;
					boy = 272.0f;
					bos.Rotation = Vector2.Rotation(0.0f);
                    boz = 1.0f;
					bmv3 = 0;
					bos.TileIndex1D = 0;
					sl[3].Color = new Vector4(1.0f,1.0f,1.0f,1.0f);
				}
			}
			else if(scn == 5 && cnt < 200 && cnt % 4 == 0) {
				// Every fourth frame below 200 fills slot `cnt / 4`, so slots 0 to 49 each get one
				// enemy of type 45–51 at x 500–899.
				int slot = cnt / 4;
				eni[slot] = r.Next(7) + 45;
				eny[slot] = 0.0f;
				enz[slot] = -1;
				enx[slot] = r.Next(500, 900);
				soundPlayer[1].Play();
			}
			else if(scn == 5 && cnt == 500 && mrmd[3] < 2) {
				op = 46;
				scn = 0;
			}
			else if(scn == 5 && cnt == 507) { 
				scn = 0;
				cnt = 0;
				op = 32;
			}
            // Health thresholds 0.85, 0.70, 0.55, 0.40 and 0.25 step `bmv3` and the boss tile from
            // 1 to 5. The else-if chain advances at most one stage per frame.
            if (boz < 0.85f && bmv3 == 0)
            {
				bmv3 = 1;
				bos.TileIndex1D = 1;
            }
            else if (boz < 0.7f && bmv3 == 1)
            {
                bmv3 = 2;
                bos.TileIndex1D = 2;
            }
            else if (boz < 0.55f && bmv3 == 2)
            {
                bmv3 = 3;
                bos.TileIndex1D = 3;
            }
            else if (boz < 0.4f && bmv3 == 3)
            {
                bmv3 = 4;
                bos.TileIndex1D = 4;
            }
            else if (boz < 0.25f && bmv3 == 4)
            {
                bmv3 = 5;
                bos.TileIndex1D = 5;
            }
			// When `op` is 200, each frame with `t` at 0 toggles the boss between tile n and n +
			// 6.
			if(t == 0 && op == 200) {
				if(bos.TileIndex1D < 6) { 
					bos.TileIndex1D += 6;
				}
				else if(bos.TileIndex1D > 5) {
					bos.TileIndex1D -= 6;
				}
			}
			else if(op == 300) {
				bos.TileIndex1D = 0;
				bmv = 1;
			}
			if(scn == 3 && boz > 0.0f) {
                ste[5].TileIndex1D = 43;
                ste[9].TileIndex1D = 44;
                // The bar's width follows `boz`, so half health shows a half-width bar.
                ste[9].Scale = new Vector2(boz, 1.0f);
            } else {
                ste[5].TileIndex1D = 0;
                ste[9].TileIndex1D = 0;
                ste[9].Scale = new Vector2(1.0f, 1.0f);
			}
			if(scn > 10 && t3 == 0.0) {
				end2();
			}
		}
    }
}
