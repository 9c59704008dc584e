/*
 * Runs the per-frame game logic on shared static state. Update reads pad 0 and keeps hold counters
 * so that tests for a count of 1 fire only on the first frame of a press. It handles pause on
 * Select, animates the background, and steps the counter op through the menu, a fade-out,
 * initialization and per-state handlers. UpdatePlay handles the play states. It moves the player
 * and its two orbiting sprite pairs, fires shots into 20 slots, and moves and collects 51 entity
 * slots. It also updates the HUD tiles and text and slides the HUD panel.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
	public partial class AppMain
	{
		/// <summary>
		/// Called once per frame. The counters must be updated first, because the menu checks below
		/// and UpdatePlay test them for a value of 1.
		/// </summary>
		public static void Update () {
			GamePadData data0 = GamePad.GetData(0);
			
			// Each counter climbs while its button is held and resets on release. Holding R for
			// three frames gives rk 1, 2, 3, so an rk==1 test triggers once per press.
			if((data0.Buttons & GamePadButtons.R) != 0) {
				rk++;
			} else {
				rk = 0;
			}
			if((data0.Buttons & GamePadButtons.Triangle) != 0) {
				lk++;
			} else {
				lk = 0;
			}
			if((data0.Buttons & GamePadButtons.Circle) != 0) {
				ck++;
			} else {
				ck = 0;
			}
			if((data0.Buttons & GamePadButtons.Square) != 0) {
				sk++;
			} else {
				sk = 0;
			}
			// Select flips pe, and the body below runs only while pe is true. Clearing pe needs op
			// > 99, but setting it back does not. For scn < 4 the music pauses or resumes as well.
			// For scn 5 only the sound plays, and other scn values ignore Select.
			if(Input2.GamePad0.Select.Press && pe && op > 99 && scn < 4) {
				pe = false;
				bgmPlayer.Pause();
				soundPlayer[8].Play();
			} else if(Input2.GamePad0.Select.Press && !pe && scn < 4) {
				pe = true;
				bgmPlayer.Resume();
				soundPlayer[8].Play();
			} else if(Input2.GamePad0.Select.Press && pe && op > 99 && scn == 5) {
				pe = false;
				soundPlayer[8].Play();
			} else if(Input2.GamePad0.Select.Press && !pe && scn == 5) {
				pe = true;
				soundPlayer[8].Play();
			}
			tcx = -1000;
			tcy = -1000;
			if(pe) {
				// The strip scrolls left by 0.25 + cdz per frame and wraps by adding 1000. With
				// cdz 0, cdx 0.1 becomes -0.15 and then 999.85.
				cdx -= 0.25f + cdz;
				if(cdx < 0.0f) {
					cdx += 1000.0f; 
				}
				cd.Position = new Vector2(cdx, 480.0f - 15.0f + cdy);
				
				// Each of the seven objects lowers wvy by 0.1 per frame from 0 until it passes -7,
				// about 71 frames, then restarts at a random x offset of 0 to 90. At wvy -7, y is
				// 415 - 49*8 = 23 and the scale is 1.7.
				for(int i = 0; i < 7; i++) {
					wvy[i] -= 0.1f;
					if(wvy[i] < -7.0f) {
						wvy[i] = 0.0f;
						wvx[i] = r.Next(10) * 10;
						wvz[i] = 0.0f;
					}
					// Outside scn 2 to 4, and once op > 19, wvz gathers wvy*1.5 each frame, so the
					// object drifts left. It wraps by adding 1000 at -1000.
					if(scn < 2 || scn > 4) {
						if(op > 19) {
							wvz[i] += (wvy[i] * 1.5f);
							bg.VertexZ = 1.0f;
							cd.VertexZ = 0.0f;
						}
					}
					if(wvz[i] <= -1000.0f) {
						wvz[i] += 1000.0f;
					}
					wv[i].Position = new Vector2(400.0f + wvx[i] + wvz[i], 415.0f - wvy[i] * wvy[i] * 8.0f);
					wv[i].Scale = new Vector2(1.0f + wvy[i] * -0.1f, 1.0f + wvy[i] * -0.1f);
				}
				// Menu presses act only at op 0 or 20. Circle at op 0 starts the fade at op 1.
				// Triangle opens the op 20 screen. At op 20, Square or Circle returns to op 0 with
				// osc set to 0 or 1. Square at op 0 also starts the fade when mrmd[3] > 0.
				if( ck==1 && op==0) {
					op=1;
	                soundPlayer[2].Play();
	                sl[3].Visible = false;
	                ttl[4].TileIndex1D = 0;
	                scene.RemoveChild( lsc, false );
	                ttl[1].Position = new Vector2(480+240,40);
	                ttl[1].TileIndex1D = 1;
	                ttl[0].TileIndex1D = 13;
	                scene.AddChild( lb );
				} else if(lk==1 && op==0) {
					op=20;
					soundPlayer[2].Play();
		            sl[3].Visible = false;
		            ttl[4].TileIndex1D = 0;
		            scene.RemoveChild( lsc, false );
		            ttl[1].Position = new Vector2(480+240,40);
		            ttl[1].TileIndex1D = 0;
		            ttl[0].TileIndex1D = 13;
		            lb.Text = "";
		            fm.Dispose();
		            oscText();
		            scene.AddChild( lb );
				} else if( sk==1 && op==20) {
		            op=0;
		            soundPlayer[2].Play();
		            sl[3].Visible = true;
		            ttl[0].TileIndex1D = 0;
		            osc = 0;
		            ttl[4].TileIndex1D = 10;
		            lb.Text = "";
		            fm.Dispose();
		            InitializeTitle();
		            scene.RemoveChild( lb, false );
		        } else  if( ck==1 && op==20) {
		            op=0;
		            soundPlayer[2].Play();
		            sl[3].Visible = true;
		            ttl[0].TileIndex1D = 0;
		            osc = 1;
		            ttl[4].TileIndex1D = 10;
		            lb.Text = "";
		            fm.Dispose();
		            InitializeTitle();
		            scene.RemoveChild( lb, false );
		        } else if( sk==1 && op==0 && mrmd[3]>0) {
					op=1;
					soundPlayer[2].Play();
					sl[3].Visible = false;
					ttl[4].TileIndex1D = 0;
					scene.RemoveChild(lsc, false);
					mrmd[3]=2;
					ttl[1].Position = new Vector2(480+240,40);
					ttl[1].TileIndex1D = 1;
				}
				// For op 1 to 10 the brightness and music volume are 1 - 0.1*op, so op 1 gives 0.9
				// and op 10 gives 0. The following ifs are not chained. On the op 10 frame op
				// reaches 11, the music is stopped and disposed, and op moves on to 12 in that
				// same frame.
				if(op > 0 && op < 11) {
					float cr=1.0f-0.1f*op;
					bg.Color = new Vector4(cr, cr, cr, cr);
					cd.Color = new Vector4(cr, cr, cr, cr);
					sl[1].Color = new Vector4(cr, cr, cr, cr);
					bgmPlayer.Volume = cr;
					op++;
				}  if(op==11) {
					bgmPlayer.Stop();
	                bgmPlayer.Dispose();
				} if(op>10 && op <15) {
					op++;
				} if (op==15 && mrmd[2]==0) {
					op++;
					InitializeSprites();
				}else if (op==15 && mrmd[2]==1) {
					op++;
					InitializeGame();
					t1 = 0.0f;
				}
				// op 16 waits for input. Circle starts play at op 50 and scn 100 and adds the HUD
				// labels, setting mrmd[2] to 1 on the first run. Triangle goes to op 48 and scn 4
				// and takes those labels away.
				if (op==16 && ck==1 && mrmd[2]==0) {
					op=50;
					scn=100;
					t1 = 0.0f;
					bmv = 0;
					mrmd[2]=1;
					scene.AddChild( sl[0] );
					scene.AddChild( lsc );
					scene.AddChild( lwn );
				} else if (op==16 && ck==1 && mrmd[2]==1) {
					op=50;
					scene.AddChild(sl[0]);
					scene.AddChild( lsc );
					scene.AddChild( lwn );
					scn = 100;
					t1 = 0.0f;
					bmv = 0;
				} else if (op==16&&lk==1) {
					soundPlayer[4].Play();
					op = 48;
					scn = 4;
					mrmd[2]=1;
					ttl[1].TileIndex1D = 1;
					scene.RemoveChild(sl[0],false);
					scene.RemoveChild( lsc, false );
					scene.RemoveChild( lwn, false );
				} else if (op==16) {
					ttl[1].TileIndex1D = 2;
				} if (op>49) {
					UpdatePlay();
				} else if(op==49) {
					clear0();
				} else if(op==48) {
					start1();
				} else if(op==47) {
					clear1();
				} else if(op==46) {
					clear2();
				} else if(op==45) {
					clear3();
				} else if(op==44) {
					clear4();
				} else if(op==43) {
					clear5();
				} else if(op==42) {
					clear6();
				} else if(op==41) {
					end1();
				} else if(op==40) {
					end3();
				} else if(op==31) {
					clear1g();
				} else if(op==32) {
					clear2g();
				} else if(op==33) {
					clear3g();
				} else if(op==34) {
					clear4g();
				} else if(op==35) {
					clear5g();
				} else if(op==36) {
					clear6g();
				}
			}
		}
		
		/// <summary>
		/// Reads the pad itself, but rk still comes from Update, which must run first in the same
		/// frame.
		/// </summary>
		public static void UpdatePlay() {
			GamePadData data0 = GamePad.GetData(0);
			// t3 advances only once it is non-zero, by pi/60 per frame, so a full turn takes 120
			// frames before it resets to 0. While t3 is non-zero the player shows tile 4 and
			// cannot fire.
			if(t3 > 0.0f) {
				t3 += (FMath.Pi/60);
			}
			if(t3 > FMath.Pi * 2) {
				t3 = 0.0f;
			}
			sprite[2].Rotation = Vector2.Rotation(t3);
			// Movement is scaled by 5 + 1.5*sp and truncated to int, so sp 2 at full tilt moves 8
			// px per frame.
			if(sp>-1) {
				x+=(int)(data0.AnalogLeftX*(5+sp*1.5f));
				y-=(int)(data0.AnalogLeftY*(5+sp*1.5f));
			}
			sprite[2].CalcSizeInPixels();
			// Once sp is negative and op > 99, scn becomes 10. After that sp keeps falling and y
			// drops by sp*sp/100 each frame. The top clamp applies only while sp > -1, so y can
			// pass -500, which sets scn 11.
			if(sp<0 && scn<10 && op > 99) {
				scn=10;
			}
			if(sp<0 && scn==10) {
				sp--;
			}
			if(x<40) {
				x=40;
			}
			if(x>920) {
				x=920;
			}
			if(y<28 && sp>-1) {
				y=28;
			} else if(y<-500 && scn==10) {
				scn=11;
			}
			if(y>516) {
				y=516;
			}
			if(sp<0 && scn==10) {
				y-=sp*sp/100;
			}
			sprite[2].Position = new Vector2(x, y);
			// t cycles 0 to 7 and p toggles every 8 frames, so the idle tile alternates 1 and 2. A
			// cooldown lg > 3 later overrides it with tile 3.
			t++;
			if(t==8) {
				t=0;
				p++;
				if(p==2) {
					p=0;
				}
			}
			int g = 4;
			if(t3==0) {
				g = 1+p;
			}
			sprite[2].TileIndex1D = g;
			// Each pair orbits on an ellipse with radii 25 and 40, stepping 5 degrees per frame.
			// eq values 33 to 36 map to tiles 5, 7, 9 and 11, plus 1 on frames where t is 0.
			// Between 90 and 270 degrees the second sprite of the pair shows the tile and the
			// first shows tile 0.
			float zz=FMath.Radians(x3);
			x1=25*FMath.Cos(zz);
			y1=-40*FMath.Sin(zz);
			sprite[0].Position=new Vector2(x+x1, y+y1);
			sprite[3].Position=new Vector2(x+x1, y+y1);
			x3+=5;
			if(x3>=360) {
				x3=0;
			}
			zz=0;
			if(eq[1]==33) {
				zz=5;
			} else if(eq[1]==34) {
				zz=7;
			} else if(eq[1]==35) {
				zz=9;
			} else if(eq[1]==36) {
				zz=11;
			} else {
				zz=0;
			}
			if(zz!=0 && t==0) {
				zz++;
			}
			if(x3>90 && x3<270) {
				sprite[0].TileIndex1D = 0;
				sprite[3].TileIndex1D = (int)zz;
			} else {
				sprite[0].TileIndex1D = (int)zz;
				sprite[3].TileIndex1D = 0;
			}
			zz=FMath.Radians(x2);
			x1=25*FMath.Cos(zz);
			y1=-40*FMath.Sin(zz);
			sprite[1].Position = new Vector2(x+x1, y+y1);
			sprite[4].Position = new Vector2(x+x1, y+y1);
			x2+=5;
			if(x2>=360) {
				x2=0;
			}
			zz=0;
			if(eq[2]==33) {
				zz=5;
			} else if(eq[2]==34) {
				zz=7;
			} else if(eq[2]==35) {
				zz=9;
			} else if(eq[2]==36) {
				zz=11;
			} else {
				zz=0;
			}
			if(zz!=0 && t==0) {
				zz++;
			}
			if(x2>90 && x2<270) {
				sprite[1].TileIndex1D = 0;
				sprite[4].TileIndex1D = (int)zz;
			} else {
				sprite[1].TileIndex1D = (int)zz;
				sprite[4].TileIndex1D = 0;
			}
			if(lg>0) {
				lg--;
			}
			int i, j;
			float kmr, kmr2;
			int ssp;
			float omg, omg3;
			// The first slot with all-zero coordinates takes the shot, and setting i to 20 ends
			// the search. A right shot needs the right stick pushed right, or osc 1 with the stick
			// centred. The cooldown is 10 - nb, or 10 - ceil(bs/2) when nb is 0, so bs 5 gives lg
			// 7. Aim is clamped to ±rd*0.05, and L forces it flat.
			for(i = 0; i < 20; i++) {
				if(data0.AnalogRightX>0 || osc==1 && data0.AnalogRightY == 0 && data0.AnalogRightX == 0) {
					if(blx[i] == 0.0f && bly[i] == 0.0f && blz[i] == 0 && lg == 0 && t3==0.0f && sp>-1) {
						blx[i] = x + 40;
						bly[i] = y;
						blz[i] = 1;
						soundPlayer[0].Play();
						j = nb;
						if(bs>0 && nb==0) {
							j = bs / 2 + bs % 2;
						}
						lg = 10 - j;
						tbt[i] = 0;
						kmr = data0.AnalogRightY;
						kmr2=0.0f;
						if(rd>0) {
							kmr2 = 0.0f;
						}
						if(kmr>kmr2+rd*0.05f) {
							kmr=kmr2+rd*0.05f;
						}
						if(kmr<-kmr2-rd*0.05f) {
							kmr=-kmr2-rd*0.05f;
						}
						if((data0.Buttons & GamePadButtons.L) != 0) {
							kmr = 0;
						}
						blr[i] = FMath.Atan2(-kmr, 1);
						i=20;
					}
				}
				// Left shots also need bs > 0. They use atan2(omg, 1) without the sign flip used
				// on the right.
				if(data0.AnalogRightX<0 && bs>0 && blx[i] == 0.0f && bly[i] == 0.0f && blz[i] == 0 && lg == 0 && t3 == 0.0f && sp>-1) {
					blx[i] = x - 40;
					bly[i] = y;
					blz[i] = -1;
					soundPlayer[0].Play();
					ssp = nb;
					if(bs>0 && nb==0) {
						ssp = bs / 2 + bs % 2;
					}
					lg = 10 - ssp;
					tbt[i] = 0;
					omg = data0.AnalogRightY;
					omg3 = 0.0f;
					if(rd>0) {
						omg3 = 0.0f;
					}
					if(omg>omg3+rd*0.05f) {
						omg=omg3+rd*0.05f;
					}
					if(omg<-omg3-rd*0.05f) {
						omg=-omg3-rd*0.05f;
					}
					if((data0.Buttons & GamePadButtons.L) != 0 || osc==1 && data0.AnalogRightY == 0 && data0.AnalogRightX == 0) {
						omg = 0;
					}
					blr[i] = FMath.Atan2(omg, 1);
					i = 20;
				}
			}
			if(lg>3) {
				sprite[2].TileIndex1D = 3;
			}
			if(scn==0) {
				if(op == 100) {
					setent(cnt);
				} else if(op == 200) {
					setent2(cnt);
				} else if(op == 300) {
					setent3(cnt);
				} else if(op == 400) {
					setent4(cnt);
				} else if(op == 500) {
					setent5(cnt);
				} else if(op == 600) {
					setent6(cnt);
				}
			}
			int l;
			float m;
			// A slot with eny < 0 and enz < 1 is recycled. If itm >= 20 it gets id 55 and itm
			// drops by 20. If itm >= 10 it gets 56 to 59 and itm drops by 10. Otherwise it gets 45
			// to 51. Ids from 105 to 115 draw with a vertical sine wobble of ±50.
			for(l = 0; l < 51; l++) {
				if(enz[l]>0) {
					moven(l);
				}
				if(enz[l]<1 && eni[l]>44) {
					enz[l]--;
					ene[l].Rotation = Vector2.Rotation(FMath.Cos(eny[l]/100));
				}
				if(eni[l]>44 && eni[l]<60) {
					enz[l]--;
					ene[l].Rotation = Vector2.Rotation(FMath.Sin(eny[l]/10)/10);
				}
				if(eny[l]<0.0f && enz[l]<1) {
					eny[l] = 1.0f;
					enz[l] = 0;
					enl[l] = 0.0f;
					if(itm>=20) {
						eni[l] = 55;
						itm -= 20;
					} else if(itm>=10) {
						eni[l] = r.Next(4) + 56;
						itm -= 10;
					} else if(itm<10) {
						eni[l] = r.Next(7) + 45;
					}
				}
				if(eni[l]>89 && enz[l]>0) {
					ene[l].TileIndex1D=p+eni[l];
				} else if(eni[l]>89 && enz[l]<1) {
					ene[l].TileIndex1D=2+eni[l];
					eny[l]-=enz[l]*-1.1f/3.0f;
				}
				m = eny[l];
				if(eni[l]>=105 && eni[l]<=115) {
					m=eny[l]+FMath.Sin(enx[l]/50)*50;
				}
				ene[l].Position = new Vector2(enx[l], m);
			}
			int nm;
			int n;
			float oj;
			int cm;
			float cn;
			// Ids 45 to 59 fall 1.5 per frame and drift by sin(eny/10)*10 - eny. Ids 55 to 59
			// above y 40 swap with the last later slot holding 45 to 51. The pickup box is ±20
			// around the entity against x-18..x+36 and y-18..y+9. Ids 56 to 59 need no L press
			// when osc is 0, or a moved right stick when osc is 1.
			for(nm=0; nm<51; nm++) {
				if(eni[nm]>44 && eni[nm]<60) {
					eny[nm]+=(45.0f/30.0f);
					if(eni[nm]>54 && eni[nm]<60 && eny[nm]<40.0f) {
						for(n=49; n>nm; n--) {
							if(eni[n]>=45 && eni[n]<=51) {
								oj = enx[n];
								enx[n] = enx[nm];
								enx[nm] = oj;
								oj = eny[n];
								eny[n] = eny[nm];
								eny[nm] = oj;
								cm = enz[n];
								enz[n] = enz[nm];
								enz[nm] = cm;
								cm = eni[n];
								eni[n] = eni[nm];
								eni[nm] = cm;
								ene[nm].TileIndex1D=eni[nm];
								ene[n].TileIndex1D=eni[n];
								ene[nm].Position = new Vector2(enx[nm], eny[nm]);
								ene[n].Position = new Vector2(enx[n], eny[n]);
								n=nm;
							}
						}
					}
					if(eny[nm]>544) {
						enx[nm] = 0.0f;
						eny[nm] = 0.0f;
						enz[nm] = 0;
						eni[nm] = 0;
					}
					cn=enx[nm]+FMath.Sin(eny[nm]/10)*10-eny[nm];
					if(cn-20<x+36 && cn+20>x-18 && eny[nm]-20<y+9 && eny[nm]+20>y-18 && eni[nm]>0 && eni[nm]<=55 && eni[nm]>=45 && t3==0) {
						getit(nm, 54, 30, cn);
					}
					if(cn-20<x+36 && cn+20>x-18 && eny[nm]-20<y+9 && eny[nm]+20>y-18 && eni[nm]>0 && eni[nm]<60 && eni[nm]>55) {
						if(osc==0 && (data0.Buttons & GamePadButtons.L) == 0 || osc==1 && (data0.AnalogRightY!=0 || data0.AnalogRightX!=0)) {
							if(t3 == 0.0f) {
								getit(nm, 54, 30, cn);
							}
						}
					}
					ene[nm].Position = new Vector2(cn, eny[nm]);
				} else if(eni[nm]>74 && eni[nm]<90) {
					eny[nm]+=5.0f;
					ene[nm].Color = new Vector4(1f, 1f, 1f, 2f+enz[nm]*0.05f);
					ene[nm].Rotation = Vector2.Rotation(0.0f);
					if(enz[nm]<-40) {
						enx[nm] = 0.0f;
						eny[nm] = 0.0f;
						enz[nm] = 0;
						eni[nm] = 0;
						ene[nm].Color = new Vector4(1f, 1f, 1f, 1f);
					}
				} else if(eni[nm]>44 && eni[nm]<59) {
					cn = 180 + FMath.Atan2(y-eny[nm], x-enx[nm]) * 180 / Math.Pi;
					enx[nm] += 20 * FMath.Cos(Math.Pi / 180 * (180 + cn));
					eny[nm] += 20 * FMath.Sin(Math.Pi / 180 * (180 + cn));
					ene[nm].Position = new Vector2(enx[nm], eny[nm]);
					if(enx[nm]-20<x+36 && enx[nm]+20>x-18 && eny[nm]-20<y+9 && eny[nm]+20>y-18 && eni[nm]>0 && t3==0) {
						getit(nm, 19, 5, cn);
					}
				}
				if(eni[nm]<90 && enz[nm]<1) {
					int md=0;
					if(eni[nm]==83 && mrmd[3]>1) {
						md=15;
					}
					ene[nm].TileIndex1D = eni[nm]-md;
				}
			}
			if(eq[1]!=0) {
				ste[3].TileIndex1D = eq[1];
			} else {
				ste[3].TileIndex1D = 0;
			}
			if(eq[2]!=0) {
				ste[4].TileIndex1D = eq[2];
			} else {
				ste[4].TileIndex1D = 0;
			}
			// On the first R press, sp rises and wg drops by the new sp, so sp 1 and wg 5 become 2
			// and 3. Slot 50 gets id 84 at the player.
			if(rk==1 && wg>sp && sp<4 && sp>-1) {
				sp++;
				wg-=sp;
				soundPlayer[3].Play();
				enz[50] = -1;
				enx[50] = x;
				eny[50] = y;
				eni[50] = 84;
			}
			// The level tile is 38 + sp, with sp below -1 shown as tile 37.
			int lv = sp;
			if(sp<-1) {
				lv = -1;
			}
			ste[6].TileIndex1D = 38+lv;
			if(eql[1]!=0) {
				ste[7].TileIndex1D = eql[1]+37;
			} else {
				ste[7].TileIndex1D = 0;
			}
			if(eql[2]!=0) {
				ste[8].TileIndex1D = eql[2]+37;
			} else {
				ste[8].TileIndex1D = 0;
			}
			// Leading spaces pad the score and wg so the digits line up on the right.
			if(sc<10) {
				lsc.Text = "         " + sc;
			} else if(sc<100) {
				lsc.Text = "       " + sc;
			} else if(sc<1000) {
				lsc.Text = "     " + sc;
			} else if(sc<10000) {
				lsc.Text = "    " + sc;
			} else {
				lsc.Text = ""+sc;
			}
			if(wg<10) {
				lwn.Text = "                 " + wg;
			} else if(wg<100) {
				lwn.Text = "               " + wg;
			} else {
				lwn.Text = "             " + wg;
			}
            if(op == 100) {
				boss100();
			} else if(op == 200) {
				boss200();
			} else if(op == 300) {
				boss300();
			} else if(op == 400) {
				boss400();
			} else if(op == 500) {
				boss500();
			} else if(op == 600) {
				boss600();
			} else if(op == 50) {
				boss50();
			}
			// t2 moves by 5 per frame toward 30 or toward 520. It jumps to 580 when y < 236 and to
			// -30 when y > 308, and the band between avoids flicker.
			if(op > 99) {
				if(y<236 && t2<=30) {
					t2=480 + 100;
				} else if(y>308 && t2>=480 + 40) {
					t2=-30;
				}
				if(t2<30) {
					t2+=5;
				} else if(t2>480 + 40) {
					t2-=5;
				}
				int co;
				for(co=0; co<10; co++) {
					if(co<6) {
						ste[co].Position = new Vector2(50 + co * 100, t2);
					} else {
						ste[co].Position = new Vector2(50 + (co-4) * 100, t2);
					}
				}
				lsc.Position = new Vector2(0, t2-30);
				lwn.Position = new Vector2(0, t2-30);
			}
			ste[5].Position = new Vector2(480+430,30);
			ste[9].Position = new Vector2(480+430,30);
		}
	}
}
