/*
 * Runs one step of the help pages: it moves the eleven main shots and thirty extra shots kept in
 * shared parallel arrays, and tests the main shots against the fifty enemy slots and the drifting
 * pickup objects. It then lays out the status sprites and steps the scn state machine. Each page
 * has a setup state that sets the label text and moves scn on, and a play state that waits for a
 * goal or for a ck, lk or sk press and then stores a target in bmv. Every play state leaves
 * through scn 100 and 101, which fade sl[4] with the counter t1 and call intro(bmv) before scn
 * lands on the chosen state.
 */
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace bridaza
{
    public partial class AppMain
    {
        /// <summary>
        /// Works only on static fields of AppMain and returns nothing. Within one call, shot motion
        /// is applied before the collision tests that read the new positions, and the scenario step
        /// runs last.
        /// </summary>
        public static void boss50()
        {
            // Main shot slot i. blz is its state: 0 idle, 1 flying forward, negative flying
            // backward, 2 to 34 growing impact, 35 to 59 drift and fade, and reset at 60. blr is
            // its heading in multiples of π, and tbt is its tall-shot stage.
            for(int i=0;i<11;i++){
                // 射撃機能
            if (blz[i] == 1) {
                // Forward flight moves 20 px per step at angle π·blr, so blr 0 goes straight
                // toward larger x and blr 0.5 toward larger y.
                blx[i] += 20 * FMath.Cos(Math.Pi * blr[i]);
                bly[i] += 20 * FMath.Sin(Math.Pi * blr[i]);
                blt[i].Color = new Vector4 (1, 1, 1, 1);
            }
            if (blz[i] < 0) {
                // Backward shots move against blr and lower blz by 20 each step, so blz tracks
                // distance travelled. With bs 1 a shot starting at -1 passes -200 after ten steps
                // (200 px) and is reset below.
                blx[i] -= 20 * FMath.Cos(Math.Pi * blr[i]);
                bly[i] -= 20 * FMath.Sin(Math.Pi * blr[i]);
                blz[i] -= 20;
                blt[i].Color = new Vector4 (1, 1, 1, 1);
            }
            // Second impact phase: from 35 the sprite returns to normal size and drifts one pixel
            // per step. This block and the next both run when blz is 49 or 50, so the counter
            // gains two in that step.
            if (blz[i] > 34 && blz[i] < 51) {
                blt[i].Scale = new Vector2 (1, 1);
                bly[i]++;
                blz[i]++;
            }
            if (blz[i] > 49) {
                // Alpha falls 0.1 per count above 50. For example, blz 55 gives 0.5, and 59 gives
                // 0.1 just before the reset at 60.
                blt[i].Color = new Vector4 (1, 1, 1, 1 - (blz[i] - 50) * 0.1f);
                blz[i]++;
                bly[i]++;
            }
            // Returns the slot to idle when the fade ends, when the shot leaves the 960 by 544
            // area, or when a backward shot passes bs * -200. With bs 0, a backward shot is reset
            // after its first step. Idle shots at (0, 0) do not trigger this test.
            if (blz[i] == 60 || blx[i] < 0 || blx[i] > 960 || bly[i] > 544 || bly[i] < 0 || blz[i] < bs * -200) {
                blx[i] = 0;
                bly[i] = 0;
                blz[i] = 0;
                tbt[i] = 0;
                blr[i] = 0;
                blt[i].Scale = new Vector2 (1, 1);
            }
            // First impact phase, entered when a hit sets blz to 2. Each step widens and turns the
            // sprite and adds 3, giving 2, 5, 8 ... 32, so it leaves this range at 35 after eleven
            // steps.
            if (blz[i] > 1 && blz[i] < 35) {
                blt[i].Scale = new Vector2 (1 + blz[i] / 10f, 1 + blz[i] / 15f);
                blt[i].Rotation = Vector2.Rotation (blz[i] / 50f);
                blz[i] += 3;
                blt[i].Color = new Vector4 (1, 1, 1, 0.9f);
            }
            // Position is pushed every step, including for idle shots parked at (0, 0).
            blt [i].Position = new Vector2(blx[i],bly[i]);
            float hitY;

            // 弾の衝突判定
            for (int n = 0; n < 50; n++) {
                // hitY is the height used for the test. Enemy type 42 is tested up to 50 px above
                // or below eny, following a sine of its x.
                hitY = eny[n];
                if (eni[n] == 42) {
                    hitY += FMath.Sin(enx[n] / 50) * 50;
                }

                // Box test: x within 25 px of the enemy, and y within 25 px plus 12 px per tall
                // stage. With tbt 3, a vertical gap under 61 px counts as a hit.
                if (enx[n] - 25 < blx[i] && enx[n] + 25 > blx[i] && hitY - 25 < bly[i] + tbt[i]*12 && hitY + 25 > bly[i] - tbt[i]*12) {
                    // Only flying shots (blz 1 or negative) can strike an enemy; shots in their
                    // impact effect are ignored here.
                    if (blz[i] == 1 || blz[i] < 0) {
                        // enz works as hit points. Values of 100 or more register the hit but are
                        // never lowered, and once enz drops below 1 the enemy is pushed 20 px in
                        // y. The shot starts its impact effect, and n = 50 ends the scan, so one
                        // shot strikes at most one enemy per step.
                        if (enz[n] > 0) {
                            blz[i] = 2;
                            tbt[i] = 0;
                            if (enz[n] < 100) {
                                enz[n]--;
                            }
                            if (enz[n] < 1) {
                                eny[n] += 20;
                            }
                            soundPlayer [1].Play ();
                            n=50;
                        }
                    }
                }
            }

            // 敵機、仔猫、猫の衝突判定
            float enemyX;
            // Objects with eni 1 to 11 are tested at a swayed x; this scan repeats for every shot
            // slot i.
            for (int m = 0; m < 50; m++) {
                // For example, enx 500 and eny 100 give 500 + sin(10)·10 − 100, about 394.6, so
                // the test point moves left as eny grows.
                enemyX = enx[m] + FMath.Sin(eny[m] / 10) * 10 - eny[m];
                // 仔猫衝突
                if (eni[m] > 0 && eni[m] < 12 && enemyX - 20 < tcx + 20 && enemyX + 20 > tcx - 20 && eny[m] - 20 < tcy + 20 && eny[m] + 20 > tcy - 20) {
                    // Touching the point tcx, tcy within 40 px on both axes adds 12 to eni, which
                    // takes the object out of the 1 to 11 range so it is not tested again. enx is
                    // frozen at the x where it was caught.
                    eni[m] += 12;
                    enz[m] = -1;
                    enx[m] = enemyX;
                    // m = 50 ends the scan after one conversion.
                    m=50;
                // 本体衝突
                } else if (eni[m] > 0 && eni[m] < 12 && enemyX - 20 < blx[i] && enemyX + 20 > blx[i] && eny[m] - 20 < bly[i] && eny[m] + 20 > bly[i]) {
                    // A shot within 20 px of such an object converts it the same way, starts its
                    // own impact effect and plays the hit sound.
                    blz[i] = 2;
                    tbt[i] = 0;
                    eni[m] += 12;
                    enz[m] = -1;
                    enx[m] = enemyX;
                    soundPlayer [1].Play ();
                    m=50;
                }
            }

            // セクションニーチャンの配置
            if (scn == 3 && enz [bmv3] <= 0) {
                // In scn 3, once slot bmv3 has no enz left, the tiles of slots bmv3 to bmv3+3
                // shift up one place and slot bmv3 is cleared. bmv3 then advances, and the new
                // slot gets enz 5.
                ene [bmv3 + 3].TileIndex1D = ene [bmv3 + 2].TileIndex1D;
                ene [bmv3 + 2].TileIndex1D = ene [bmv3 + 1].TileIndex1D;
                ene [bmv3 + 1].TileIndex1D = ene [bmv3].TileIndex1D;
                ene [bmv3].TileIndex1D = 0;
                enx [bmv3] = 0;
                eny [bmv3] = 0;
                bmv3++;
                enz[bmv3] = 5;
            }
                // Tile choice: tall shots use 24 plus their stage, a plain flying shot uses 15,
                // the impact effect uses 16, and anything else gets tile 0.
                int tile = 0;
                if (tb > 0 && (blz[i] == 1 || blz[i] < 0)) {
                    // While tb is positive, a flying shot grows one tall stage on every even t
                    // until it equals tb. For example, tb 3 reaches tile 27 after three even
                    // steps.
                    if (tb > tbt[i] && t % 2 == 0) {
                        tbt[i]++;
                    }
                    tile = 24 + tbt[i];
                } else if(tb==0 && tbt[i]>0){
                    tile = 24 + tbt[i];
                } else if (blz[i] == 1 || blz[i] < 0) {
                    tile = 15;
                } else if (blz[i] > 3 && blz[i] < 36) {
                    tile = 16;
                }
                 blt[i].TileIndex1D = tile;

                // Tall shots are drawn upright (−π/2 forward, π/2 backward) whatever blr is. Plain
                // shots face their heading, and backward ones are turned a further half circle.
                if (tbt [i] > 0 && blz [i] == 1) {
                    blt [i].Rotation = Vector2.Rotation (Math.Pi / -2);
                } else if (blz [i] == 1) {
                    blt [i].Rotation = Vector2.Rotation (Math.Pi * blr [i]);
                } else if (tbt [i] > 0 && blz [i] < 0) {
                    blt [i].Rotation = Vector2.Rotation (Math.Pi / 2);
                } else if (blz [i] < 0) {
                    blt [i].Rotation = Vector2.Rotation (Math.Pi * blr [i] - Math.Pi);
                }
            }

            // 追加射撃機能
            for (int k = 0; k < 30; k++) {
                // Extra shots: tbz is both the active flag and the tile index, and tbr is a
                // heading in degrees offset by 180. So tbr 0 moves 5 px toward smaller x each
                // step, and tbr 90 moves 5 px toward smaller y.
                if (tbz [k] > 0) {
                    tbx [k] += 5 * FMath.Cos (Math.Pi / 180 * (180 + tbr [k]));
                    tby [k] += 5 * FMath.Sin (Math.Pi / 180 * (180 + tbr [k]));
                    tbl [k].Color = new Vector4 (1, 1, 1, 1);
                }
                // Extra shots outside 0 to 960 by 0 to 544 are cleared; idle ones at (0, 0) are
                // not.
                if (tbx [k] > 960 || tbx [k] < 0 || tby [k] > 544 || tby [k] < 0) {
                    tbx [k] = 0;
                    tby [k] = 0;
                    tbz [k] = 0;
                    tbr [k] = 0;
                }
                tbl [k].Position = new Vector2 (tbx [k], tby [k]);
                tbl [k].TileIndex1D = tbz [k];
            }

            // status
            t2=30;
            // Status sprites 0 to 5 sit 100 px apart from x 50 to 550. Sprites 6 to 9 reuse x 250
            // to 550, all at height t2.
            for (int l = 0; l < 10; l++) {
                if(l<6){
                    ste[l].Position = new Vector2(50+l*100,t2);
                } else {
                    ste[l].Position = new Vector2(50+(l-4)*100,t2);
                }
            }
            // With t2 fixed at 30, lsc and lwn sit at the origin.
            lsc.Position = new Vector2 (0, t2 - 30);
            lwn.Position = new Vector2 (0, t2 - 30);

            // シナリオ遷移
            if (scn == 0) { // 説明
                // Setup states run only one step: they set the title tile and the page text and
                // step scn to the play state that follows. scn 0 goes to 1, and scn 2 goes
                // straight to 4.
                ttl [1].TileIndex1D = 2;
                scn = 1;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 1\n\n" +
                    "　  左アナログスティックで猫を操作し、右スティックを右へ入力することで\n" +
                    "  弾を放ち、敵を攻撃します。\n" +
                    "  敵もしくは敵弾に接触すれば猫はダメージを受け仰け反ります。回転している\n" +
                    "  間、猫は追撃を受けません。その隙に安全地帯へ誘導してください。\n\n" +
                    "     Operate the cat with the left analog stick and shoot the bullets\n" +
                    "  by inputting the right with the right stick to strike the enemies.\n" +
                    "     The cat gets damage and leans back when hit by the enemies \n" +
                    "  and the enemy bullets. While spinning round, it does not receive \n" +
                    "  pursuit. Guide it to the safety zone in the chance.";
            } else if (scn == 1) {
                // && binds tighter than ||, so this reads (sc > 0 and slot 8 empty) or ck or lk.
                // lk always picks bmv 49, which scn 100 treats as leaving the pages. Otherwise bmv
                // is the setup state of the next page, and this first page has no sk branch.
                if (sc > 0 && eni [8] == 0 || (ck==1 || lk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else {
                        bmv = 2;
                    }
                    scn = 100;
                    sc = 0;
                    eni [8] = 0;
                    ene [8].TileIndex1D = 0;
                    enz [8] = 0;
                } else if (eni [8] == 0) { // セクション終了時
                    // Slot 8 is respawned at x 1000, y 272 with eni 90 whenever it is empty and
                    // the goal is not met. The goal is therefore checked on the step when eni[8]
                    // reads 0 again.
                    enx [8] = 1000;
                    eny [8] = 272;
                    enz [8] = 1;
                    eni [8] = 90;
                    seten(8);
                }
            } else if (scn == 2) {
                ttl [1].TileIndex1D = 3;
                scn = 4;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 2\n\n" +
                    "　  敵を打ち落とすと、フルーツを1つ落とします。（全七種類）\n" +
                    "  猫がこれを取得することでスコアに加算されます。各フルーツは1ポイント\n" +
                    "  ですが、連続で同じ種類を取ることで倍加されます。（最大7回）\n\n" +
                    "※　今の状況は説明用です。本編では敵を倒さないとアイテムは出てきません。\n\n" +
                    "     The enemies drop one fruit (seven kinds) when striked down. \n" +
                    "  As the cat acquires the foods, they are added to the score.\n" +
                    "  Each fruit is 1 point, but is multiplied by taking the same kind\n" +
                    "  consecutively. (up to seven times)\n\n" +
                    "※ The present situation is for explanation. The items never come out\n" +
                    "    without defeating enemies in the main volume.";
            } else if (scn == 4) { // プレイ
                itm = 0;
                // enc counts empty slots among 0 to 6; the goal needs all seven empty and sc above
                // 49.
                int enc = 0;
                for(int j=0;j<7;j++){
                    if(eni[j]==0){
                        enc++;
                    }
                }
                if (enc == 7 && sc > 49 || (ck==1 || lk==1|| sk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else if(sk==1) {
                        bmv = 0;
                    } else {
                        bmv = 5;
                    }
                    scn = 100;
                    enc=0;
                    // Leaving clears slots 0 to 6 so this page's objects do not carry over.
                    for (int j2 = 0; j2 < 7; j2++) {
                        enx [j2] = 0;
                        eni [j2] = 0;
                        eny [j2] = 0;
                        enz [j2] = 0;
                        ene [j2].TileIndex1D = 0;
                    }
                } else if (sc < 50) {
                    // While sc is below 50, one object per step goes into the first empty slot j,
                    // at x 400 + 70j with eni 45 to 51; j = 7 stops the loop. If slots 0 and 1 are
                    // full, slot 2 appears at x 540.
                    for (int j = 0; j < 7; j++) {
                        if(eni[j]==0){ 
                            enx [j] = 400+j*70;
                            eni [j] = r.Next(7)+45; // ランダム
                            eny [j] = 0;
                            enz [j] = -1;
                            j=7;
                        }
                    }
                }
            } else if (scn == 5) { // リ説明を開始
                ttl [1].TileIndex1D = 3;
                scn = 6;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 3\n\n" +
                    "　  敵はフルーツ以外にWingも落とします。Wingは猫の飛行状態維持に\n" +
                    "  不可欠ですので、なるべく逃さないように取りましょう。\n" +
                    "  Rボタンを押すことでWingを使用してスピードを上げることが出来ます。\n" +
                    "  敵の攻撃を受けることでスピードレベルは下がってしまうので\n" +
                    "  レベルが1の時であれば、ゲーム終了となるので注意して下さい。\n" +
                    "  Wingがある内はレベルを1以上にしておきましょう。\n\n" +
                    "     The enemis drop wings, too. \n" +
                    "  As the items are indispensable for the cat to keep itself flying,\n" +
                    "  let's take them not to fail, if possible.\n" +
                    "  The level of speed will be raised by using them with the R button.\n" +
                    "  It will be reduced by getting hit from the enemies. Be careful.\n" +
                    "  The game will be over if that happens when the level is only 1.\n" +
                    "  Try to keep it more than 1, as long as the wings are left.";
            } else if (scn == 6) { // リ
                if (sp > 0 && eni [8] == 0 || (ck==1 || lk==1 || sk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else if(sk==1) {
                        bmv = 2;
                    } else {
                        bmv = 7;
                    }
                    scn = 100;
                    // sp and wg are zeroed with sc on leaving, so the next page counts from zero.
                    sc = 0;sp=0;wg=0;
                    eni [8] = 0;
                    ene [8].TileIndex1D = 0;
                    enz [8] = 0;
                } else if (eni [8] == 0) { // セクション終了時出現
                    enx [8] = 1000;
                    eny [8] = 272;
                    enz [8] = 1;
                    eni [8] = 90;
                    seten(8);
                }
                // On this page, any eni of slot 8 from 45 to 59 is forced to 55 every step.
                if (eni[8]<60 && eni[8]>44) {
                    eni [8]=55;
                }
            } else if (scn == 7) { // リ4説明を開始
                ttl [1].TileIndex1D = 3;
                scn = 8;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 4\n\n" +
                    "　  しかしながらレベルアップには一定のルールがあり、\n" +
                    "  スピードを上げるには表示中のレベルと同じ数のWingが必要となります。\n" +
                    "  見方を変えれば、スピードレベルが4の時に攻撃を受けると実質上3のWingを\n" +
                    "  失くすことと同等です。Ｒボタンの使用は計画的にしましょう。\n\n" +
                    "     However, the improvement includes a constant rule. \n" +
                    "  In order to speed up, it costs the same number of Wings as the\n" +
                    "  level displayed on the screen. On the other hand, it means the cat\n" +
                    "  is loosing practically 3 wings when it gets hit as the level is 4.\n" +
                    "  Use the R button premeditatedly.\n ";
            } else if (scn == 8) {
                // Goal: sp above 3 with slot 0 empty. Otherwise slot 0 is refilled at x 600, y 0
                // with eni 55.
                if(sp > 3 && eni [0] == 0 || (ck ==1 || lk==1 || sk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else if(sk==1) {
                        bmv = 5;
                    } else {
                        bmv = 9;
                    }
                    scn = 100;
                    sc = 0;sp=0;wg=0;
                    eni [0] = 0;
                    ene [0].TileIndex1D = 0;
                    enz [0] = 0;
                } else if (eni [0] == 0) { // セクション終了時
                    enx [0] = 600;
                    eny [0] = 0;
                    enz [0] = 0;
                    eni [0] = 55;
                }
            } else if (scn == 9) { // リ5説明を開始
                ttl [1].TileIndex1D = 3;
                scn = 10;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 5\n\n" +
                    "　  また、敵は猫の攻撃を補助する仔猫も落とし、\n" +
                    "  4種類のうち2種まで引き連れることが出来ます。\n" +
                    "  3種目を取ると一種目が排除されますが、2つのうちの1つが\n" +
                    "  同じ種類であるならば、その一方は補強更新されます。\n" +
                    "  一定のレベルで成長は止まりますが、先の種類を残したい場合にも役立ちます。\n\n" +
                    "     The enemis also drop kittens assisting arms of the cat.\n" +
                    "  The cat can take along with to two of four kinds.\n" +
                    "  The first kind will be removed when the third one is gained,\n" +
                    "  However if one of two is the same kind as the newest,\n" +
                    "  the one will be uptated as reinforced.\n" +
                    "  Althogh the growth stops at a constant level,\n" +
                    "  it is helpful as well when the former kind is wanted to be kept.\n ";
            } else if (scn == 10) {
                itm = 0;
                // Goal: eql[1] equal to 2, slot 8 empty and eql[2] nonzero. Leaving also zeroes
                // t1, which this page borrows as a counter; scn 100 clears the label and plays its
                // sound only when t1 is 0.
                if (eql [1]== 2 && eni [8] == 0 && eql [2] != 0 || (ck ==1 || lk==1 || sk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else if(sk==1) {
                        bmv = 7;
                    } else {
                        bmv = 11;
                    }
                    scn = 100;
                    sc = 0;
                    eni [8] = 0;
                    ene [8].TileIndex1D = 0;
                    enz [8] = 0;eq[1]=0;eql[1]=0;eq[2]=0;eql[2]=0;
                    tb=0;nb=0;rd=0;t1=0;
                } else if (eni [8] == 0) { // セクション終了時
                    enx [8] = 1000;
                    eny [8] = 272;
                    enz [8] = 1;
                    eni [8] = 90;
                    seten(8);
                } else if (eni [8] <56 && eni [8] >44) {
                    // When slot 8 holds an eni from 45 to 55, it becomes 56 + t1 the first four
                    // times (56, 57, 58, 59 in turn). After that it becomes a random value from 56
                    // to 59.
                    if (t1 < 4) {
                        eni [8] = 56+(int)t1;
                        t1++;
                    } else {
                        eni [8] = 56+r.Next (4);
                    }
                }
            } else if (scn == 11) { // 力説明8をスタート
                ttl [1].TileIndex1D = 3;
                scn = 12;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 6\n\n" +
                    "　  各仔猫の能力を見てみましょう。\n" +
                    "  第一に、雉トラ猫は発射速度を上げます。特別な操作はありません。\n\n" +
                    "     Let's see each effect of the kittens.\n" +
                    "  Primarily, the brown and white cat raises discharge speed.\n" +
                    "  There is no special operation.\n";
            } else if (scn == 12) {// リ5,光る弾出た
                // Same pattern as page 4: the goal is nb above 4 with slot 0 empty, and otherwise
                // slot 0 is refilled with eni 59. Leaving clears eq[1], eql[1] and nb.
                if (nb > 4 && eni [0] == 0 || (ck ==1 || lk==1|| sk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else if(sk==1) {
                        bmv = 9;
                    } else {
                        bmv = 13;
                    }
                    scn = 100;
                    sc = 0;
                    eni [0] = 0;
                    ene [0].TileIndex1D = 0;
                    enz [0] = 0;eq[1]=0;eql[1]=0;
                    nb=0;
                } else if (eni [0] == 0) { // セクション終了時
                    enx [0] = 600;
                    eny [0] = 0;
                    enz [0] = 0;
                    eni [0] = 59;
                }
            } else if (scn == 13) { // 力説明11をスタート
                ttl [1].TileIndex1D = 3;
                scn = 14;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 7\n\n" +
                    "　  第二に、白黒猫は弾の攻撃範囲を拡張します。\n" +
                    "  特別な操作はありません。\n\n" +
                    "     Second the black and white cat\n" +
                    "  enlarges the attack range of the bullets.\n" +
                    "  There is no special operation.\n";
            } else if (scn == 14) {// リ6　無敵猫出た
                // Goal counter here is tb, and slot 0 is refilled with eni 58.
                if (tb >4 && eni [0] == 0 || (ck ==1 || lk==1 || sk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else if(sk==1) {
                        bmv = 11;
                    } else {
                        bmv = 15;
                    }
                    scn = 100;
                    sc = 0;
                    eni [0] = 0;
                    ene [0].TileIndex1D = 0;
                    enz [0] = 0;eq[1]=0;eql[1]=0;
                    tb=0;
                } else if (eni [0] == 0) { // セクション終了時
                    enx [0] = 600;
                    eny [0] = 0;
                    enz [0] = 0;
                    eni [0] = 58;
                }
            } else if (scn == 15) { // 力説明14をスタート
                ttl [1].TileIndex1D = 3;
                scn = 16;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 8\n\n" +
                    "　  第三に、灰色猫は発射角度を拡張します。\n" +
                    "  右アナログスティックの垂直軸入力で調節します。\n" +
                    "  水平を維持したい場合は、Ｌボタンを押し続けて下さい。\n\n" +
                    "     Third the gray cat expands the discharge angle.\n" +
                    "  Regulate it by the vertical axis input of the right analog stick.\n"+
                    "  If the horizontal shots are required, keep the L button pushed.";
            } else if (scn == 16) {// 力リ7、反射出た
                // Goal counter here is rd, and slot 0 is refilled with eni 56.
                if (rd > 4 && eni [0] == 0 || (ck ==1 || lk==1 || sk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else if(sk==1) {
                        bmv = 13;
                    } else{
                        bmv = 17;
                    }
                    scn = 100;
                    sc = 0;
                    eni [0] = 0;
                    ene [0].TileIndex1D = 0;
                    enz [0] = 0;eq[1]=0;eql[1]=0;
                    rd=0;
                } else if (eni [0] == 0) { // セクション終了時
                    enx [0] = 600;
                    eny [0] = 0;
                    enz [0] = 0;
                    eni [0] = 56;
                }
            } else if (scn == 17) { // 力説明lv9をスタート
                ttl [1].TileIndex1D = 3;
                scn = 18;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page 9\n\n" +
                    "　  第四に、三毛猫は後方射撃をします。\n" +
                    "  右アナログスティックを左へ入力して下さい。\n" +
                    "  最初は弾の飛距離が短いですがレベルを上げると延長されます。他にも･･･\n\n" +
                    "     Fourth, the tortoiseshell cat makes backward shooting.\n" +
                    "  Input the right analog stick into the left.\n" +
                    "  The flying distance of the bullet is short at first,\n" +
                    "  but is extended as the level raises. Besides...";
            } else if (scn == 18) {// 力リ8、後ろ出た
                // Goal counter here is bs, and slot 0 is refilled with eni 57.
                if (bs > 4 && eni [0] == 0 || (ck ==1 || lk==1|| sk==1)) {
                    if (lk == 1) {
                        bmv = 49;
                    } else if(sk==1) {
                        bmv = 15;
                    }else{
                        bmv = 19;
                    }
                    scn = 100;
                    sc = 0;
                    eni [0] = 0;
                    ene [0].TileIndex1D = 0;
                    enz [0] = 0;eq[1]=0;eql[1]=0;
                    bs=0;
                } else if (eni [0] == 0) { // セクション終了時
                    enx [0] = 600;
                    eny [0] = 0;
                    enz [0] = 0;
                    eni [0] = 57;
                }
            } else if (scn == 19) {// 説明本編
                // The last page uses title tile 4.
                ttl [1].TileIndex1D = 4;
                scn = 20;
                sc = 0;
                lb.Position = new Vector2 (60, 480);
                lb.Text = "Page end\n\n" +
                    "　  最後に、習うより慣れろです。ここで仔猫の組み合わせを試して下さい。\n" +
                    "  仔猫は手放されるとレベルがひとつ下るので\n" +
                    "  闇雲に入れ替えることはお勧めしません。\n" +
                    "  進行方向に仔猫がいる場合、Ｌボタンを押し続けることで回避できます。\n\n" +
                    "     Finally, try the combinations of the couple here.\n" +
                    "  When the kittens get parted with the cat, they will loose one level.\n" +
                    "  Therefore it is not recommended to replace them at random.\n" +
                    "  When the kitten units are to the line, \n" +
                    "  the cat can evade them by continuing pushing the L button.";
            } else if (scn == 20) {// プレイヤー出た
                // Only ck or sk leave the practice page. Both clear every equipment and counter
                // field the pages used; sk returns to page 9 (bmv 17), and ck ends the pages with
                // bmv 49.
                if (ck == 1 || sk == 1) {
                    eq [1] = 0;
                    eql [1] = 0;
                    eq [2] = 0;
                    eql [2] = 0;
                    tb = 0;
                    nb = 0;
                    rd = 0;
                    bs = 0;
                    eq [0] = 0;
                    eql [0] = 0;
                    mrmd [0] = 0;
                    mrmd [1] = 0;
                    mtb = 0;
                    mnb = 0;
                    if(sk==1){
                        bmv=17;
                    } else {
                        bmv = 49;
                    }
                    scn = 100;
                    // Slots 0 to 3 are cleared.
                    for (int e = 0; e < 4; e++) {
                        sc = 0;
                        eni [e] = 0;
                        ene [e].TileIndex1D = 0;
                        enz [e] = 0;
                    }
                } else {
                    // Otherwise the first empty slot among 0 to 3 gets eni 56 + e at x 400 + 150e,
                    // one slot per step. For example, slot 3 appears at x 850 with eni 59.
                    for (int e = 0; e < 4; e++) {
                        if (eni [e] == 0) {
                            enx [e] = 400 + e * 150;
                            eni [e] = e + 56;
                            eny [e] = 0;
                            enz [e] = -1;
                            e = 4;
                        }
                    }
                }
            } else if (scn == 100) { // どこかへジャンプ
                // Transition: ttl[1] is blanked. On the first step (t1 0) the label is cleared,
                // and sound 4 plays unless bmv is 49.
                ttl [1].TileIndex1D = 0;
                if (t1 == 0) {
                    lb.Text = "";
                    if (bmv != 49) {
                        soundPlayer [4].Play ();
                    }
                }
                        t1 ++;
                        // The alpha of sl[4] is 1 − t1/10, reaching 0 when t1 hits 10.
                        sl [4].Color = new Vector4 (1, 1, 1, 1 - t1 / 10);
                        // At t1 10 with bmv 49, op is set to 49, t1 and bmv are reset, scn returns
                        // to 0 so the next run opens on page 1, and sl[4] is removed from the
                        // scene.
                        if (t1 == 10 && bmv==49) {
                            op=49;
                            t1 = 0;
                            scn = 0;bmv=0;
                            scene.RemoveChild (sl [4], false);
                        } else if (t1 == 10) {
                            // Otherwise intro(bmv) is called once, and scn moves to 101.
                            intro (bmv);
                            scn++;
                        }
            } else if (scn == 101) {
                // t1 counts back down from 10, raising the alpha again. At 0, scn becomes bmv, the
                // setup state of the chosen page, and t1 is left at 0 for the next transition.
                t1--;
                sl [4].Color = new Vector4 (1, 1, 1, 1 - t1 / 10);
                if (t1 == 0) {
                    scn = bmv;
                }
            }
        }

    }

}
