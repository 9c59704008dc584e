/*
 * Spawns formations into a shared pool of 50 slots held in the parallel arrays eni, enx, eny, enz,
 * enl and ene. The formation is chosen by the exact value of i passed to setent5, setent6 or
 * setent0, and any other value leaves the pool untouched. A slot counts as free while eni holds 0.
 * Each placement scans from slot 0 for the first free slot, writes position, enz, rotation and
 * kind, then forces the scan to stop. Writing the nonzero kind into eni is what claims the slot,
 * so the next member of the same group lands in a later slot. Some formations then call seten,
 * which applies extra setup keyed on the kind just written, so eni must be set before that call.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
  public partial class AppMain
  {
    /// <summary>
    /// Handles four formations repeated over ranges of i: a row of six sharing one height, a spread
    /// of twenty at random heights, a single kind-102 entry at eny 28, and a pair of kind-186
    /// entries on opposite sides.
    /// </summary>
    public static void setent5 (int i)
    {
      int spawnY;
      int kindOffset;
      // wave counts members within one formation; slot is the pool index scanned anew for each
      // member.
      int wave;
      int slot;
      switch (i) {
        case 150 : case 300 : case 450 : case 600 :
        case 1150 : case 1300 : case 1450 : case 1600 :
        case 2150 : case 2151 : case 2300 : case 2301 :
        case 2450 : case 2451 : case 2600 : case 2601 :
          // Height and kind offset are drawn once here, so all six members of this row share them;
          // only the small per-member part of the kind varies.
          spawnY = r.Next(40, 520);
          kindOffset = r.Next(4) * 15;
          wave = 0;
          // Members are placed 80 apart on enx: wave 0 to 5 gives 1000, 1080, 1160, 1240, 1320,
          // 1400.
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              // A zero in eni marks a free slot; if all 50 are taken, this member is dropped
              // silently and the next wave rescans from slot 0.
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 80;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                // Kind is 90 plus kindOffset plus three times a fresh draw: with draws of 2 for
                // the offset and 1 here, kindOffset is 30 and the kind is 3 + 90 + 30 = 123, one
                // of the kinds seten gives an aiming angle.
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                // eni must already hold the kind here because seten switches on it.
                seten (slot);
                // Setting slot to 50 ends the scan after the increment below, so each member fills
                // one slot only.
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Twenty members, each drawing its own height and kind offset inside the loop, spaced 40
        // apart so enx runs from 1000 to 1760.
        case 750 : case 1750 : case 2750 :
          wave = 0;
          while (wave < 20) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                spawnY = r.Next(40, 520);
                kindOffset = r.Next(4) * 15;
                enx[slot] = 1000 + wave * 40;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same six-member row as the first case, for a later range of i.
        case 3150 : case 3300 : case 3450 : case 3600 :
        case 4150 : case 4300 : case 4450 : case 4600 :
        case 5150 : case 5151 : case 5300 : case 5301 :
        case 5450 : case 5451 : case 5600 : case 5601 :
          spawnY = r.Next(40, 520);
          kindOffset = r.Next(4) * 15;
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 80;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same twenty-member spread as above, for a later range of i.
        case 3750 : case 4750 : case 5750 :
          wave = 0;
          while (wave < 20) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                spawnY = r.Next(40, 520);
                kindOffset = r.Next(4) * 15;
                enx[slot] = 1000 + wave * 40;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same six-member row again for the last range of i.
        case 6150 : case 6300 : case 6450 : case 6600 :
        case 7150 : case 7300 : case 7450 : case 7600 :
        case 8150 : case 8151 : case 8300 : case 8301 :
        case 8450 : case 8451 : case 8600 : case 8601 :
          spawnY = r.Next(40, 520);
          kindOffset = r.Next(4) * 15;
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 80;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same twenty-member spread again for the last range of i.
        case 6750 : case 7750 : case 8750 :
          wave = 0;
          while (wave < 20) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                spawnY = r.Next(40, 520);
                kindOffset = r.Next(4) * 15;
                enx[slot] = 1000 + wave * 40;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // One kind-102 entry at enx 1000 and eny 28; the loop bound of 1 runs the body once, so
        // wave * 100 stays 0. seten then adds 4 to enz, leaving it at 5.
        case 2800 : case 3500 : case 4200 :
          wave = 0;
          while (wave < 1) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 100;
                eny[slot] = 28f;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 102;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same single kind-102 entry for a later set of i.
        case 4800 : case 5500 : case 6200 :
          wave = 0;
          while (wave < 1) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 100;
                eny[slot] = 28f;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 102;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same single kind-102 entry for the last set of i.
        case 6800 : case 7500 : case 8200 : case 8500 :
          wave = 0;
          while (wave < 1) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 100;
                eny[slot] = 28f;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 102;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Two kind-186 entries: wave 0 puts one at enx -40 and wave 1 puts the other at -40 + 1040
        // = 1000. enl is 0 for the first and 1 for the second. seten is not called for this kind.
        case 2501 : case 3201 : case 3801 :
          wave = 0;
          while (wave < 2) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = -40 + 1040 * wave;
                eny[slot] = 520f;
                enz[slot] = 3;
                enl[slot] = wave;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 186;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same kind-186 pair for a later set of i.
        case 4501 : case 5201 : case 5801 :
          wave = 0;
          while (wave < 2) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = -40 + 1040 * wave;
                eny[slot] = 520f;
                enz[slot] = 3;
                enl[slot] = wave;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 186;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same kind-186 pair for the last set of i.
        case 6501 : case 7201 : case 7801 : case 8501 :
          wave = 0;
          while (wave < 2) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = -40 + 1040 * wave;
                eny[slot] = 520f;
                enz[slot] = 3;
                enl[slot] = wave;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 186;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
      }
    }
    /// <summary>
    /// Shares the six-member row with setent5, and adds a line of six kind-162 entries starting at
    /// negative enx, a zigzag of twelve kind-147 entries, and a wall of kind-132 entries with one
    /// random gap.
    /// </summary>
    public static void setent6 (int i)
    {
      int spawnY;
      int kindOffset;
      int wave;
      int slot;
      // gapRow holds the one row index of the wall that is left empty.
      int gapRow;
      switch (i) {
        case 150 : case 300 : case 450 : case 600 :
        case 1150 : case 1300 : case 1450 : case 1600 :
        case 2150 : case 2151 : case 2300 : case 2301 :
        case 2450 : case 2451 : case 2600 : case 2601 :
          spawnY = r.Next(40, 520);
          kindOffset = r.Next(4) * 15;
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 80;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Six kind-162 entries at eny 272, spaced 120 apart going left from -40: -40, -160 and so
        // on down to -640. enl alternates -7 and 7, since wave % 2 * 14 is 0 or 14.
        case 750 : case 1750 :
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = -40 - 120 * wave;
                eny[slot] = 272f;
                enz[slot] = 1;
                enl[slot] = -7 + wave % 2 * 14;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 162;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        case 3150 : case 3300 : case 3450 : case 3600 :
        case 4150 : case 4300 : case 4450 : case 4600 :
        case 5150 : case 5151 : case 5300 : case 5301 :
        case 5450 : case 5451 : case 5600 : case 5601 :
          spawnY = r.Next(40, 520);
          kindOffset = r.Next(4) * 15;
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 80;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Twelve kind-147 entries 80 apart from enx 1000 to 1880. eny alternates between 40 and
        // 504 (wave % 2 * 464), and enl is 40 + wave * 80, so wave 3 gets enl 280.
        case 2750 : case 3750 : case 4750 : case 5750 :
          wave = 0;
          while (wave < 12) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + 80 * wave;
                eny[slot] = 40 + wave % 2 * 464;
                enz[slot] = 1;
                enl[slot] = 40 + wave * 80;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 147;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same six-member row for the last range of i.
        case 6150 : case 6300 : case 6450 : case 6600 :
        case 7150 : case 7300 : case 7450 : case 7600 :
        case 8150 : case 8151 : case 8300 : case 8301 :
        case 8450 : case 8451 : case 8600 : case 8601 :
          spawnY = r.Next(40, 520);
          kindOffset = r.Next(4) * 15;
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 80;
                eny[slot] = spawnY;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = r.Next(4) * 3 + 90 + kindOffset;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same twelve-member zigzag for the last range of i.
        case 6750 : case 7750 : case 8750 :
          wave = 0;
          while (wave < 12) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + 80 * wave;
                eny[slot] = 40 + wave % 2 * 464;
                enz[slot] = 1;
                enl[slot] = 40 + wave * 80;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 147;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Wall of kind-132 entries at enx 1000 on six rows, with eny 40 + wave * 90 giving 40,
        // 130, 220, 310, 400 and 490.
        case 2500 : case 2650 : case 2800 : case 3050 :
        case 3200 : case 3350 : case 3500 : case 3650 :
        case 3800 : case 4050 : case 4200 : case 4350 :
          // For the wave equal to gapRow the condition fails for every slot, so the scan runs
          // through all 50 and places nothing, leaving at most five entries in the wall.
          gapRow = r.Next(6);
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0 && wave != gapRow) {
                enx[slot] = 1000f;
                eny[slot] = 40 + wave * 90;
                enz[slot] = 100;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 132;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same gapped wall for a later set of i.
        case 4500 : case 4650 : case 4800 : case 5050 :
        case 5200 : case 5350 : case 5500 : case 5650 :
        case 5800 : case 6050 : case 6200 : case 6350 :
          gapRow = r.Next(6);
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0 && wave != gapRow) {
                enx[slot] = 1000f;
                eny[slot] = 40 + wave * 90;
                enz[slot] = 100;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 132;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same gapped wall for the last set of i, including 8500.
        case 6500 : case 6650 : case 6800 : case 7050 :
        case 7200 : case 7350 : case 7500 : case 7650 :
        case 7800 : case 8050 : case 8200 : case 8350 :
        case 8500 :
          gapRow = r.Next(6);
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0 && wave != gapRow) {
                enx[slot] = 1000f;
                eny[slot] = 40 + wave * 90;
                enz[slot] = 100;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 132;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
      }
    }
    /// <summary>
    /// Handles formations keyed on the smaller values of i, with each case value mapping to exactly
    /// one formation.
    /// </summary>
    public static void setent0 (int i)
    {
      int wave;
      int slot;
      int gapRow;
      switch (i) {
        // One kind-102 entry at enx 1000 and eny 40; seten raises its enz from 1 to 5.
        case 350 :
          wave = 0;
          while (wave < 1) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + wave * 100;
                eny[slot] = 40f;
                enz[slot] = 1;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 102;
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Six kind-117 entries at enx 100, 250 and so on up to 850, each with eny set to -40 minus
        // its own draw from r.
        case 400 :
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 100 + 150 * wave;
                eny[slot] = -40 - r.Next(10);
                enz[slot] = 3;
                // Rotation gets a quarter turn (Pi / 2) here instead of 0.
                ene[slot].Rotation = Vector2.Rotation (Math.Pi / 2);
                eni[slot] = 117;
                // seten has no case for 117, so this call leaves the slot as written.
                seten (slot);
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same twelve-member kind-147 zigzag as in setent6.
        case 650 :
          wave = 0;
          while (wave < 12) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000 + 80 * wave;
                eny[slot] = 40 + wave % 2 * 464;
                enz[slot] = 1;
                enl[slot] = 40 + wave * 80;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 147;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Five separate values of i each produce the gapped kind-132 wall, with a new gap drawn
        // each time.
        case 700 :
        case 751 :
        case 800 :
        case 850 :
        case 900 :
          gapRow = r.Next(6);
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0 && wave != gapRow) {
                enx[slot] = 1000f;
                eny[slot] = 40 + wave * 90;
                enz[slot] = 100;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 132;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Same six-member kind-162 line at eny 272 as in setent6.
        case 100 :
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = -40 - 120 * wave;
                eny[slot] = 272f;
                enz[slot] = 1;
                enl[slot] = -7 + wave % 2 * 14;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 162;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // Six kind-180 entries at enx -40 to -640, like the kind-162 line, but each member gets
        // its own height of 40 plus a draw from r, and enz is 5.
        case 50 :
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = -40 - 120 * wave;
                eny[slot] = 40 + r.Next(484);
                enz[slot] = 5;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 180;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // A full column of six kind-183 entries at enx 1000 and eny 40 to 490 in steps of 90.
        // There is no gap row, and enl is reset to 0.
        case 75 :
          wave = 0;
          while (wave < 6) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = 1000f;
                eny[slot] = 40 + wave * 90;
                enz[slot] = 3;
                enl[slot] = 0f;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 183;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
        // The kind-186 pair again at enx -40 and 1000, with enz 5 instead of 3.
        case 25 :
          wave = 0;
          while (wave < 2) {
            slot = 0;
            while (slot < 50) {
              if (eni[slot] == 0) {
                enx[slot] = -40 + 1040 * wave;
                eny[slot] = 520f;
                enz[slot] = 5;
                enl[slot] = wave;
                ene[slot].Rotation = Vector2.Rotation (0f);
                eni[slot] = 186;
                slot = 50;
              }
              slot=slot+1;
            }
            wave=wave+1;
          }
          return;
      }
    }
    /// <summary>
    /// Finishes setup for slot i using the kind already stored in eni. Kinds without a case, such
    /// as 117 or 147, are left unchanged.
    /// </summary>
    public static void seten (int i)
    {
      switch (eni[i]) {
        case 102 :
          // Raises enz by 4 on top of the value the caller wrote, so every kind-102 placement
          // above ends with enz 5.
          enz[i] += 4;
          break;
        case 132 :
          enl[i] = 3f;
          break;
        case 120 :
        case 123 :
        case 126 :
        case 129 :
          // Stores in enl the direction from the slot's enx, eny toward x, y, converted from
          // radians to degrees and turned by 180. For example, a point directly along +x gives
          // Atan2 0 and enl 180.
          enl[i] = 180f + FMath.Atan2 (y - eny[i], x - enx[i]) * 180f / Math.Pi;
          break;
      }
    }
  }
}
