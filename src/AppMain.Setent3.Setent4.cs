/*
 * Places groups of enemies into a shared pool of 50 slots when called with particular integer
 * values. setent3 and setent4 answer the same values but build different formations for many of
 * them. Each slot k is spread over parallel static arrays: eni holds its kind, with 0 marking it
 * free; enx and eny hold its position; enz and enl hold extra per-kind numbers; and ene holds its
 * sprite, whose Rotation is set here. Each member of a formation takes the first free slot and
 * fills its fields, and some formations then pass the slot to seten. A value that matches no case
 * leaves the pool untouched.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
    public partial class AppMain
    {
      /// <summary>
      /// Matches i against fixed sets of values and builds one formation. Every case ends in
      /// return, so a call makes at most one formation.
      /// </summary>
      public static void setent3(int i){
            switch(i){
                case 150:
                case 300:
                case 450:
                case 600:
                case 1150:
                case 1300:
                case 1450:
                case 1600:
                // Paired values such as 2150 and 2151 both land here. Calls with each of them make
                // two separate rows, and each row draws its own height and kind offset.
                case 2150:
                case 2151:
                case 2300:
                case 2301:
                case 2450:
                case 2451:
                case 2600:
                case 2601:
                case 3150:
                case 3300:
                case 3450:
                case 3600:
                case 4150:
                case 4300:
                case 4450:
                case 4600:
                case 5150:
                case 5151:
                case 5300:
                case 5301:
                case 5450:
                case 5451:
                case 5600:
                case 5601:
                case 6150:
                case 6300:
                case 6450:
                case 6600:
                case 7150:
                case 7300:
                case 7450:
                case 7600:
                case 8150:
                case 8151:
                case 8300:
                case 8301:
                case 8450:
                case 8451:
                case 8600:
                case 8601:
                    // One height and one kind offset are drawn for the whole row. All six members
                    // share a y in 40..519 and an offset of 0, 15 or 30.
                    int spawnY = r.Next(40, 520);
                    int kindOffset = r.Next(3)*15;
                    // The six members sit 80 apart in x, starting at 1000: 1000, 1080, and so on
                    // up to 1400.
                    for (int j = 0; j < 6; j++)
                    {
                        for(int k=0;k<50;k++){
                            // A slot whose kind is 0 is free. Setting k to 50 ends the scan at the
                            // first free slot, so each j fills at most one slot. If all 50 slots
                            // are taken, that member is dropped.
                            if(eni[k]==0){
                                enx[k] = 1000+j*80;
                                eny[k]=spawnY;
                                enz[k]=1;
                                ene[k].Rotation = Vector2.Rotation(0);
                                // The kind is 90, 93, 96 or 99 plus the row's offset, so it falls
                                // in 90..129 in steps of 3. For example, r.Next(4)=2 with offset
                                // 15 gives 90+6+15=111. Each member draws its own r.Next(4), so
                                // kinds can differ within one row.
                                eni[k] = r.Next(4) * 3 + 90 + kindOffset;
                                // seten receives the slot once its position, enz, rotation and
                                // kind are all in place.
                                seten(k);
                                k=50;
                            }
                        }
                    }
                    return;
                case 750:
                case 1750:
                case 2750:
                case 3750:
                case 4750:
                case 5750:
                case 6750:
                case 7750:
                case 8750:
                    // Builds a swarm of 20 members 40 apart in x, from 1000 to 1760. Unlike the
                    // row above, a new height and kind offset are drawn for each member, reusing
                    // the variables declared in the first case.
                    for(int j=0; j<20;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                spawnY = r.Next(40, 520);
                                kindOffset = r.Next(3)*15;
                                enx[k] = 1000+j*40;
                                eny[k]=spawnY;
                                enz[k]=1;
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = r.Next(4) * 3 + 90 + kindOffset;
                                seten(k);
                                k=50;
                            }
                        }
                    }
                    return;
                case 2500://down
                case 3200:
                case 3800:
                case 4500:
                case 5200:
                case 5800:
                case 6500:
                case 7200:
                case 7800:
                case 8500:
                    // Six members are placed at x 100, 250, and so on up to 850. Their y is -40
                    // down to -49, a small random stagger below 0. They have kind 117, enz 2 and a
                    // rotation of Math.Pi/2 radians instead of 0.
                    for(int j=0; j<6;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                enx[k] = 100+150*j;
                                eny[k]=-40-r.Next(10);
                                enz[k]=2;
                                ene[k].Rotation = Vector2.Rotation(Math.Pi/2);
                                eni[k] = 117;
                                seten(k);
                                k=50;
                            }
                        }
                    }
                    return;
                case 2800:
                case 3500:
                case 4200:
                    for(int j=0; j<5;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                // Five members of kind 180 start at negative x, 120 apart: -40,
                                // -160, and so on down to -520. Each has its own random y in
                                // 40..523. These slots are not passed to seten.
                                enx[k] = -40-120*j;
                                eny[k]=40+r.Next(484);
                                enz[k]=1;
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = 180;
                                k=50;
                            }
                        }
                    }
                    return;
                case 4800: //dbl wave
                case 5500:
                case 6200:
                case 6800:
                case 7500:
                case 8200:
                    // The values in this group produce the same five-member layout as the group
                    // above.
                    for(int j=0; j<5;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                enx[k] = -40-120*j;
                                eny[k]=40+r.Next(484);
                                enz[k]=1;
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = 180;
                                k=50;
                            }
                        }
                    }
                    return;
            }
        }
        /// <summary>
        /// Builds the same first row as setent3, but gives the 20-member swarm to fewer values and
        /// uses different formations for the remaining groups.
        /// </summary>
        public static void setent4(int i){
          switch(i){
                case 150:
                case 300:
                case 450:
                case 600:
                case 1150:
                case 1300:
                case 1450:
                case 1600:
                case 2150:
                case 2151:
                case 2300:
                case 2301:
                case 2450:
                case 2451:
                case 2600:
                case 2601:
                case 3150:
                case 3300:
                case 3450:
                case 3600:
                case 4150:
                case 4300:
                case 4450:
                case 4600:
                case 5150:
                case 5151:
                case 5300:
                case 5301:
                case 5450:
                case 5451:
                case 5600:
                case 5601:
                case 6150:
                case 6300:
                case 6450:
                case 6600:
                case 7150:
                case 7300:
                case 7450:
                case 7600:
                case 8150:
                case 8151:
                case 8300:
                case 8301:
                case 8450:
                case 8451:
                case 8600:
                case 8601:
                    // This is the same row as in setent3: a shared y and kind offset, with x
                    // running from 1000 to 1400.
                    int spawnY = r.Next(40, 520);
                    int kindOffset = r.Next(3)*15;
                    for (int j = 0; j < 6; j++)
                    {
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                enx[k] = 1000+j*80;
                                eny[k]=spawnY;
                                enz[k]=1;
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = r.Next(4) * 3 + 90 + kindOffset;
                                seten(k);
                                k=50;
                            }
                        }
                    }
                    return;
                case 750:
                case 1750:
                    // Only 750 and 1750 produce the swarm here. The other values ending in 750
                    // fall through to the next case.
                    for(int j=0; j<20;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                spawnY = r.Next(40, 520);
                                kindOffset = r.Next(3)*15;
                                enx[k] = 1000+j*40;
                                eny[k]=spawnY;
                                enz[k]=1;
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = r.Next(4) * 3 + 90 + kindOffset;
                                seten(k);
                                k=50;
                            }
                        }
                    }
                    return;
                case 2750: //cell snake
                case 3750: 
                case 4750: 
                case 5750:
                case 6750:
                case 7750:
                case 8750:
                    // Twelve members of kind 147 (117 + 30) are placed at x 1000, 1080, and so on
                    // up to 1880.
                    for(int j=0; j<12;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                enx[k] = 1000+j*80;
                                // The term j%2*464 switches y between 40 for even j and 504 for
                                // odd j. For example, j=3 gives x 1240, y 504 and enl 280.
                                eny[k] = 40+j%2*464;
                                enz[k]=1;
                                // enl is always enx minus 960, so it runs from 40 up to 920 across
                                // the twelve members.
                                enl[k] = 40+j*80;//starting x
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = 117 + 30;
                                k=50;
                            }
                        }
                    }
                    return;
                case 2500:
                case 3200:
                case 3800:
                case 4500:
                case 5200:
                case 5800:
                case 6500:
                case 7200:
                case 7800:
                case 8500:
                    // Six members of kind 183 are stacked in one column at x 1000, with y 40, 130,
                    // and so on up to 490. Each gets enz 3, and enl is cleared to 0.
                    for(int j=0; j<6;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                enx[k] = 1000;
                                eny[k]=40+j*90;
                                enz[k]=3;
                                enl[k] = 0;
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = 183;
                                k=50;
                            }
                        }
                    }
                    return;
                case 2800:
                case 3500:
                case 4200:
                    for(int j=0; j<6;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                enx[k] = -40-120*j;
                                eny[k]=272;
                                enz[k]=1;
                                // enl is -7 for even j and 7 for odd j. All six members sit at y
                                // 272, with x from -40 down to -640 and kind 162.
                                enl[k] = -7+(j%2)*14;
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = 162;
                                k=50;
                            }
                        }
                    }
                    return;
                case 4800: //dbl wave
                case 5500:
                case 6200:
                case 6800:
                case 7500:
                case 8200:
                    // Builds the same six-member layout as the previous case, reached through a
                    // separate set of values.
                    for(int j=0; j<6;j++){
                        for(int k=0;k<50;k++){
                            if(eni[k]==0){
                                enx[k] = -40-120*j;
                                eny[k]=272;
                                enz[k]=1;
                                enl[k] = -7+(j%2)*14;
                                ene[k].Rotation = Vector2.Rotation(0);
                                eni[k] = 162;
                                k=50;
                            }
                        }
                    }
                    return;
            }
        }
    }
}
