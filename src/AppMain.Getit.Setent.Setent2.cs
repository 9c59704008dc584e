/*
 * Applies the effect of collecting an entity and spawns waves of entities into shared static slot
 * arrays: eni holds each slot's kind, enx/eny/enz its position and flag, and ene its sprite, with
 * the loops here scanning slots 0 to 49. getit reads a slot's kind and updates counters and the
 * three-entry eq/eql pair, then rewrites or frees the slot and plays a sound. setent and setent2
 * take a counter value and, only at fixed values, fill free slots with a formation. setent2
 * follows the same schedule as setent and also places single kind-102 entities. A kind of 0 marks
 * a slot as free: getit writes it when clearing, and the spawners fill only such slots.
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
		static Scene scene;
		static TextureInfo texture_info, bostex, tretex;
		static SpriteTile bg, cd, bos;
		/// <summary>
		/// In getit, wg is capped at 20, and rd, bs, tb and nb copy eql[1] when it holds item 33,
		/// 34, 35 or 36. mrmd[0], mrmd[1], mtb and mnb keep a saved level for those items, ren1 and
		/// ren2 track a streak of equal kinds, and sc and itm grow with pickups.
		/// </summary>
		static int x,y,t,p,lg,sp,rd,nb,tb,bs,cnt,scn,bmv,bmv3,tcx,tcy,itm,op,sc,ren1,ren2,wg,rk,lk,ck,sk,hsc,mnb,mtb,osc;
		static float cdx,box,boy,boz,x1,y1,x3,t1,t2,t3,cdy,cdz,bmv2,x2;
		static BgmPlayer bgmPlayer;
		static Label lb,lsc,lwn;
		static FontMap fm,fn;
		/// <summary>
		/// i is the slot collected, ii a kind threshold, iii the amount added to the kind when it
		/// is above ii, and f the x position written back. iii can be overwritten inside the
		/// method, so the caller's value does not always reach the final step.
		/// </summary>
		public static void getit(int i,int ii,int iii,float f) {
			// a indexes soundPlayer: it stays 3 except on the streak branch, which sets 2. chk
			// becomes true when an item is newly placed in eq[1], so that the item pushed out can
			// have its level stored.
			int a=3;bool chk=false;
			if(eni[i] == 55 || eni[i] == 70) {
				wg++;a=3;
				if(wg > 20) {
					wg=20;
				}
			}else if(eni[i] == 56 || eni[i] == 71) {
				// When slot 1 is not item 33, slots 1 and 2 are swapped in both eq and eql, with
				// index 0 used as the temporary, so an item already in slot 2 comes to the front.
				// If slot 1 now holds 33, its level rises up to 5. At 5 the pickup instead sets
				// iii to minus the kind, which later clears the slot, and adds 10 to itm.
				if(eq[1] != 33) {
					eq[0] = eq[1];eq[1] = eq[2];eq[2] = eq[0];
					eql[0] = eql[1];eql[1] = eql[2];eql[2] = eql[0];
				}if(eq[1] != 33) {
					// Example: eq of [x, 34, 35] swaps to [34, 35, 34]; slot 1 is still not 33, so
					// it becomes [35, 33, 34]. The 35 that was pushed out sits in slot 0, and the
					// new 33 starts at mrmd[0] when that is above 1, otherwise at 1.
					eq[0] = eq[1];eq[1] = 33;if(mrmd[0] > 1) {eql[1] = mrmd[0];}else{eql[1]=1;}chk=true;
				}else{if(eql[1] < 5) { eql[1]++;}else{iii = -eni[i];itm = itm + 10;}rd = eql[1];
				}rd = eql[1];
				
			}else if(eni[i] == 57 || eni[i] == 72) {
				// Same steps as the item 33 branch, for item 34, with mrmd[1] as the saved level
				// and bs as the copy.
				if(eq[1] != 34) {
					eq[0] = eq[1];eq[1] = eq[2];eq[2] = eq[0];
					eql[0] = eql[1];eql[1] = eql[2];eql[2] = eql[0];
				}if(eq[1] != 34) {
					eq[0] = eq[1];eq[1] = 34;if(mrmd[1] > 1) {eql[1] = mrmd[1];}else{eql[1]=1;}chk=true;
				}else{if(eql[1] < 5) { eql[1]++;}else{iii = -eni[i];itm = itm + 10;}bs = eql[1];
				}bs = eql[1];
				
			}else if(eni[i] == 58 || eni[i] == 73) {
				// Same steps for item 35, with mtb as the saved level and tb as the copy.
				if(eq[1] != 35) {
					eq[0] = eq[1];eq[1] = eq[2];eq[2] = eq[0];
					eql[0] = eql[1];eql[1] = eql[2];eql[2] = eql[0];
				}if(eq[1] != 35) {
					eq[0] = eq[1];eq[1] = 35;if(mtb > 1) {eql[1] = mtb;}else{eql[1]=1;}chk=true;
				}else{if(eql[1] < 5) { eql[1]++;}else{iii = -eni[i];itm = itm + 10;}tb = eql[1];
				}tb = eql[1];
				
			}else if(eni[i] == 59 || eni[i] == 74) {
				// Same steps for item 36, with mnb as the saved level and nb as the copy.
				if(eq[1] != 36) {
					eq[0] = eq[1];eq[1] = eq[2];eq[2] = eq[0];
					eql[0] = eql[1];eql[1] = eql[2];eql[2] = eql[0];
				}if(eq[1] != 36) {
					eq[0] = eq[1];eq[1] = 36;if(mnb > 1) {eql[1] = mnb;}else{eql[1]=1;}chk=true;
				}else{if(eql[1] < 5) { eql[1]++;}else{iii = -eni[i];itm = itm + 10;}nb = eql[1];
				}nb = eql[1];
			}else if(eni[i] == 100) {
				chk=true;
			}else if(eni[i] == 101) {
			}else{
				// Any other kind scores a streak. Collecting the same kind again raises ren2,
				// wrapping after 7 back to 1, and a new kind restarts it at 1. Three equal pickups
				// add 1, 2 and then 3 to both sc and itm.
				if(eni[i] != ren1) {ren1 = eni[i];ren2 = 1;}else{ren2++;if(ren2 > 7){ren2=1;}}sc = sc + ren2;itm = itm + ren2;a=2;
			}
			
			// The item left in slot 0 and found in neither slot 1 nor slot 2 has been dropped. Its
			// level minus one is saved and its copy zeroed, so a later pickup restarts from that
			// level. Example: tb of 3 dropped gives mtb of 2; taking 35 again sets eql[1] to 2.
			if(chk) {
				if(eq[1] != 36 && eq[2] != 36 && eq[0] == 36) {mnb = nb - 1;nb = 0;}
				if(eq[1] != 35 && eq[2] != 35 && eq[0] == 35) {mtb = tb - 1;tb = 0;}
				if(eq[1] != 34 && eq[2] != 34 && eq[0] == 34) {mrmd[1] = bs - 1;bs = 0;}
				if(eq[1] != 33 && eq[2] != 33 && eq[0] == 33) {mrmd[0] = rd - 1;rd = 0;}
			}
			// Kinds above ii move by iii. This gives 0, and so frees the slot, when a maxed item
			// set iii to minus the kind. Other kinds become 74 plus ren2, which is 75 to 81
			// because ren2 stays between 1 and 7.
			if(eni[i] > ii) {
				enz[i] = -1;eni[i] = eni[i] + iii;enx[i] = f;
			}else{
				enx[i] = f;
				enz[i] = -1;eni[i] = 74 + ren2;
			}
			// Kind 0 frees the slot, so its position and flag are reset before the spawners reuse
			// it.
			if(eni[i] == 0) {
				enx[i] = 0.0f;
				eny[i] = 0.0f;
				enz[i] = 0;
			}
			soundPlayer[a].Play();
		}
		/// <summary>
		/// Called with a counter value i. Only the values listed below spawn anything, and any
		/// other value returns with no change.
		/// </summary>
		public static void setent(int i) {
			int spawnY;
			// Line formation: one row from r.Next(40,520) and one kind offset are shared by 6
			// entities at x = 1000, 1080, … 1400 (1000 + j*80).
			if(i == 150 || i == 300 || i == 450 || i == 600) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						// Takes the first slot whose kind is 0, and setting i2 to 50 ends the scan
						// after one fill. When all 50 slots are busy, that entity is skipped
						// without notice, so a wave can come out short.
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							// The kind is 90 plus 3 times r.Next(4) plus the offset. For example,
							// 2 and an offset of 15 give 90 + 6 + 15 = 111. seten is called with
							// the slot only after its position, rotation and kind are set.
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 750) {
				// Scatter formation: 20 entities at x = 1000, 1040, … 1760 (1000 + j*40), each
				// drawing its own row and kind offset.
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 1150 || i == 1300 || i == 1450 || i == 1600) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 1750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 2150 || i == 2151 || i == 2300 || i == 2301 || i == 2450 || i == 2451 || i == 2600 || i == 2601) {
				// Values listed in pairs such as 2150 and 2151 run this branch on two consecutive
				// counter values, giving two lines of 6, each with its own row and kind, as long
				// as free slots remain.
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 2750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 3150 || i == 3300 || i == 3450 || i == 3600 || i == 4150 || i == 4300 || i == 4450 || i == 4600) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 3750 || i == 4750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 5150 || i == 5151 || i == 5300 || i == 5301 || i == 5450 || i == 5451 || i == 5600 || i == 5601) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 5750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 6150 || i == 6300 || i == 6450 || i == 6600 || i == 7150 || i == 7300 || i == 7450 || i == 7600) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 6750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 7750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 8150 || i == 8151 || i == 8300 || i == 8301 || i == 8450 || i == 8451 || i == 8600 || i == 8601) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 8750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}
		}
		/// <summary>
		/// Runs the same counter schedule and formations as setent. The last branch also places
		/// single kind-102 entities at the listed counter values.
		/// </summary>
		public static void setent2(int i) {
			int spawnY;
			if(i == 150 || i == 300 || i == 450 || i == 600 || i == 1150 || i == 1300 || i == 1450 || i == 1600) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 750 || i == 1750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 2150 || i == 2151 || i == 2300 || i == 2301 || i == 2450 || i == 2451 || i == 2600 || i == 2601) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 2750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 3150 || i == 3300 || i == 3450 || i == 3600 || i == 4150 || i == 4300 || i == 4450 || i == 4600) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 3750 || i == 4750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 5150 || i == 5151 || i == 5300 || i == 5301 || i == 5450 || i == 5451 || i == 5600 || i == 5601) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 5750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 6150 || i == 6300 || i == 6450 || i == 6600 || i == 7150 || i == 7300 || i == 7450 || i == 7600) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 6750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 7750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 8150 || i == 8151 || i == 8300 || i == 8301 || i == 8450 || i == 8451 || i == 8600 || i == 8601) {
				spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
				for(int j = 0;j < 6;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*80;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 8750) {
				for(int j = 0;j < 20;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							spawnY = r.Next(40,520);int kindOffset = r.Next(4)*15;
							enx[i2]=1000+j*40;eny[i2]=spawnY;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = r.Next(4) * 3 + 90 + kindOffset;seten(i2);i2 = 50;
						}
					}
				}
			}else if(i == 2500 || i == 2800 || i == 3200 || i == 3500 || i == 3800 || i == 4200 || i == 4500 || i == 4800 || i == 5200 || i == 5500 || i == 5800 || i == 6200 || i == 6500 || i == 6800 || i == 7200 || i == 7500 || i == 7800 || i == 8200 || i == 8500) {
				// The j loop runs once, so j*100 is 0: one kind-102 entity is placed at x 1000 and
				// y 28 in the first free slot, or none when no slot is free.
				for(int j = 0;j < 1;j++){
					for(int i2 = 0;i2 < 50;i2 = i2 + 1) {
						if(eni[i2] == 0) {
							enx[i2]=1000+j*100;eny[i2]=28.0f;enz[i2]=1;ene[i2].Rotation = Vector2.Rotation(0.0f);
							eni[i2] = 102;seten(i2);i2 = 50;
						}
					}
				}
			}
		}
	}
}
