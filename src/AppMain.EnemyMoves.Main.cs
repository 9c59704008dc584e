/*
 * Runs per-frame movement and collision for a pool of slots held in parallel static arrays (enx,
 * eny, enz, enl, eni, ene), picking each slot's behaviour from its type code in eni. It also
 * animates and recycles the tile sprites in tr through several variants, builds those sprites, and
 * runs the main update/render loop. moven and the wave routines share state with other code: the
 * x/y position, the t and t3 timers, the scn and op flags, the tbz/tbx/tby/tbr shot pool, and the
 * blx/bly/blz slot 10 that a hit writes. A slot is free when eni is 0, and a shot slot is free
 * when tbz is 0.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core.Audio;

namespace bridaza
{
	public partial class AppMain
	{
	/// <summary>
	/// Moves slot i by one step for its type, frees it once it leaves that type's bounds, and
	/// otherwise tests a box of half-width sa and half-height ca around (enx, hitY) against x, y. A
	/// hit counts only while t3 is 0. It writes blx/bly/blz slot 10, sets t3 to 0.001f so further
	/// hits are skipped while t3 stays nonzero, lowers sp by one and plays sounds 5 and 1. Freeing
	/// zeroes the coordinates, enl, the rotation and eni, which returns the slot to the free pool.
	/// </summary>
	public static void moven(int i)
	{
		// hitY is a copy, so a case can shift the collision centre without moving the slot itself.
		float hitY=eny[i];
		// These are the default half-extents of 30; some cases widen them before testing.
		int sa=30;
		int ca=30;
		
		
		switch(eni[i])
		{
		// Types 90 to 99 (step 3) move left 7.5 per call. Starting at enx 500, the slot passes -40
		// and is freed on the 73rd call.
		case 90:
		case 93:
		case 96:
		case 99: {

			enx[i]-= 7.5f;
			if(enx[i]<-40)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			
			break;}
		// Uses a wider box of 60 by 40. It spawns followers and fires shots, but only while its
		// sprite shows tile 103.
		case 102: {
			sa=60;
			ca=40;
			// Spawning is allowed when the slot is within 600 of x, or when enz is below 5.
			if(enx[i]<x+600||enz[i]<5)
			{
				// enl counts the spawns, so at most five are made. Each spawn also needs t to be 0
				// and op to be at least 400.
				if(enl[i]<5&&t==0&&ene[i].TileIndex1D==103&&op>=400)
				{
					enl[i]+=1;
					// The spawn takes the first free slot among 0 to 49; setting l to 50 ends the
					// search after one spawn.
					for(int l=0;l<50;l++)
					{
						if(eni[l]==0)
						{
							enl[l]=0;
							enx[l]=enx[i];
							eny[l]=eny[i]+40;
							enz[l]=2;
							ene[l].Rotation = Vector2.Rotation(0);
							// The result is 165, 168, 171 or 174, which are the types handled by
							// the descend-then-dash case below.
							eni[l]=r.Next(4)*3+165;
							l=50;
						}
					}
				}
				
			}
			// This fires on roughly one call in 40, and only while enz is positive.
			if(r.Next(40)==19 &&enz[i]>0 && ene[i].TileIndex1D==103)
			{
				for(int l=0;l<30;l++)
				{
					if(tbz[l]==0 && t3==0)
					{
						// tbz is set to 20 to mark the shot slot as used. l=50 ends the 30-slot
						// search after the first free slot.
						tbz[l]=20;
						tbx[l]=enx[i];
						tby[l]=eny[i]+40;
						// The heading in degrees is 180 plus the angle from this slot to x, y. If
						// the target is level and to the left, Atan2 gives pi, so tbr becomes 360.
						tbr[l]=180+FMath.Atan2(y-eny[i],x-enx[i])*180/Math.Pi;
						l=50;
					}
				}
			}
			
			enx[i]-= 3f;
			
			if(enx[i]<-40)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		case 105:
		case 108:
		case 111:
		case 114: {
			
			// The collision centre swings up to 50 above or below eny as enx changes. At enx 78.5
			// the sine is about 1, so the box is centred 50 below eny.
			hitY+=FMath.Sin(enx[i]/50)*50;
			enx[i]-= 6.5f;
			if(enx[i]<-40)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		case 117: {
			sa=40;
			ca=45;
			// The slot falls only while its sprite shows tile 118. It drops 3 to 5 per call and
			// drifts 0 to 2 toward x.
			if(ene[i].TileIndex1D==118)
			{
				eny[i]+=3+r.Next(3);
				if(enx[i]>x)
				{
					enx[i]-=r.Next(3);
				}
				else if(enx[i]<x)
				{
					enx[i]+=r.Next(3);
				}
			}
			// This type leaves through the bottom edge, so it is freed past y 584 rather than past
			// the left edge.
			if(eny[i]>584)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			
			break;}
		case 120:
		case 123:
		case 126:
		case 129: {
			// A shot is fired only on calls where enz is exactly -4. The first free slot of 50 is
			// used.
			for(int l=0;l<50;l++)
			{
				if(tbz[l]==0 && t3==0 && enz[i]==-4)
				{
					tbz[l]=20;
					tbx[l]=enx[i]-40;
					tby[l]=eny[i];
					tbr[l]=180+FMath.Atan2(y-eny[i],x-enx[i])*180/Math.Pi;
					l=50;
				}
			}
			// The slot moves 10 units along the angle 180 + enl degrees. With enl 0 it moves
			// straight left by 10; with enl 45 it moves to 225 degrees, about -7.07 in each axis.
			enx[i]+=10*FMath.Cos(Math.Pi/180*(180+enl[i]));
			eny[i]+=10*FMath.Sin(Math.Pi/180*(180+enl[i]));
			// It is freed when it leaves through the left, top or bottom edge.
			if(enx[i]<-40||eny[i]<-40||eny[i]>584)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		case 132: {
			sa=40;
			ca=45;
			// The leftward speed is 8 minus enl, so enl 3 gives 5 per call.
			enx[i]-=8-enl[i];
			if(enx[i]<-40)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		case 138:
		case 141:
		case 144:
		case 135: {
			// This fires on roughly one call in 200, and only while the slot is right of x.
			if(r.Next(200)==199 && enz[i]>0&&enx[i]>x)
			{
				for(int l=0;l<30;l++)
				{
					if(tbz[l]==0 && t3==0)
					{
						tbz[l]=20;
						tbx[l]=enx[i]-40;
						tby[l]=eny[i];
						tbr[l]=180+FMath.Atan2(y-eny[i],x-enx[i])*180/Math.Pi;
						l=50;
					}
				}
			}
			enx[i]-= 5.5f;
			
			
			// Past the left edge the slot is freed only when op is 100 or cnt is below 2100.
			// Otherwise eni rises by 15, turning 135, 138, 141 and 144 into 150, 153, 156 and 159,
			// which move right.
			if(enx[i]<-40&&(op==100||cnt<2100))
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(enx[i]<-40)
			{
				eni[i]+=15;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			
			break;
			}
		// enl first holds a stopping x. Once the slot reaches it, enl is replaced by a negative
		// value that sets the vertical speed.
		case 147: {
			sa=40;
			ca=40;
			// The slot moves left 5 per call until enx is no longer greater than enl.
			if(enx[i]>enl[i]&&enl[i]>-1)
			{
				enx[i]-=5;
			}
			else if(eny[i]<272&&enl[i]>0)
			{
				// Above y 272 it heads down: enl -5 gives enl+10 = 5 per call.
				enl[i]=-5;
			}
			else if(eny[i]>272&&enl[i]>0)
			{
				// Below y 272 it heads up: enl -15 gives -5 per call.
				enl[i]=-15;
			}
			else if(enl[i]<0)
			{
				eny[i]+=enl[i]+10;
			}
			if(eny[i]>584||eny[i]<-40)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		case 150:
		case 153:
		case 156:
		case 159: {
			// Types 150 to 159 drift right 3.5 per call and are freed past x 1000.
			enx[i]+= 3.5f;
			if(enx[i]>1000)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		case 162: {
			// enl is the vertical velocity. It is set to 7 at y 20 or above the top bound and to
			// -7 at y 524 or below, so the slot bounces between them while moving right 3 per
			// call.
			enx[i]+= 3f;
			eny[i]+=enl[i];
			if(eny[i]<=20)
			enl[i]=7;
			else if(eny[i]>=524)
			enl[i]=-7;
			if(enx[i]>1000)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			
			break;}
		case 165:
		case 168:
		case 171:
		case 174: {
			// While enl is below 1, the slot descends 5 per call. Once eny passes y-20, enl
			// latches at 1. On that call the slot does not move sideways; on every later call it
			// moves left 10.
			if(enl[i]<1)
			{
				eny[i]+=5;
			}
			if(eny[i]>y-20&&enl[i]<1)
			{
				enl[i]=1;
			}
			else if(enl[i]!=0)
			{
				enx[i]-=10;
			}
			if(enx[i]<-40)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		case 180: {
			// The slot moves right 3 per call, or 7 when its sprite shows tile 119.
			enx[i]+= 3f;
			if(ene[i].TileIndex1D==119)
			{
				enx[i]+=4f;
				
			}
			if(r.Next(40)==19 &&enz[i]>0&&enx[i]>x)
			{
				for(int l=0;l<30;l++)
				{
					if(tbz[l]==0 && t3==0)
					{
						tbz[l]=20;
						tbx[l]=enx[i];
						tby[l]=eny[i]+40;
						tbr[l]=180+FMath.Atan2(y-eny[i],x-enx[i])*180/Math.Pi;
						l=50;
					}
				}
			}
			// The hit test below applies sa vertically and ca horizontally around eny. Both stay
			// 30 here, so it is a 60-by-60 square.
			if(enx[i]>1000)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&eny[i]-sa<y &&eny[i]+sa>y&&enx[i]-ca<x &&enx[i]+ca>x)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			
			break;}
		case 183: {
			
			// The slot moves left 6 per call until it is below x 550. On the first such call, enl
			// becomes 1 and one shot is fired. After that it moves right 6 and down 3 per call
			// until it passes x 1000.
			if(enx[i]>=550&&enl[i]<1)
			{
				enx[i]-=6;
			}
			else if(enx[i]<550&&enl[i]<1)
			{
				enl[i]=1;
				for(int l=0;l<30;l++)
				{
					if(tbz[l]==0 && t3==0)
					{
						tbz[l]=20;
						tbx[l]=enx[i];
						tby[l]=eny[i]+40;
						tbr[l]=180+FMath.Atan2(y-eny[i],x-enx[i])*180/Math.Pi;
						l=50;
					}
				}
			}
			else if(enl[i]>0)
			{
				enx[i]+=6;
				eny[i]+=3;
			}
			
			if(enx[i]>1000)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&hitY-ca<y &&hitY+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		case 186: {
			
			// Shots fire only between x 40 and 920 while the sprite shows tile 187, and only when
			// enx mod 20 is below 1. From enx 60 moving 3 per call, that is true every 20 calls.
			if(enx[i]>40&&enx[i]<920)
			{
				if(enx[i]%20<1&&ene[i].TileIndex1D==187)
				{
					for(int l=0;l<30;l++)
					{
						if(tbz[l]==0 && t3==0)
						{
							tbz[l]=20;
						tbx[l]=enx[i];
						tby[l]=eny[i]-20;
							tbr[l]=180+FMath.Atan2(y-eny[i],x-enx[i])*180/Math.Pi;
							l=50;
						}
					}
				}
				
			}
			// enl picks the direction: below 1 moves right 3, otherwise left 3.
			if(enl[i]<1)
			{
				enx[i]+=3;
			}
			else if(enl[i]>0)
			{
				enx[i]-=3;
			}
			if(enx[i]>1000||enx[i]<-40)
			{
				enx[i]=0;
				eny[i]=0;
				enz[i]=0;
				enl[i]=0;
				ene[i].Rotation = Vector2.Rotation(0);
				eni[i]=0;
			}
			else if(t3==0&&enx[i]-sa<x &&enx[i]+sa>x&&eny[i]-ca<y &&eny[i]+ca>y)
			{
				
				blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			}
			break;}
		default:
			break;
		}
		// This is an extra 20-unit box test applied to every type. It counts only in scn 3 with op
		// 500, and only for sprites whose tile index is above 194.
		if(eny[i]-20<y && eny[i]+20>y && enx[i]-20<x && enx[i]+20>x&&scn==3&&t3==0&&ene[i].TileIndex1D>194 &&op==500)
		{
			blx[10]=x;
				bly[10]=y;
				blz[10]=2;
				t3=0.001f;
				sp-=1;
				soundPlayer[5].Play();
				soundPlayer[1].Play();
			
		}
		// When op is 50, sp is kept from going below zero.
		if(op==50&&sp<0)
		sp=0;
	}
	
		
		/// <summary>
		/// Recycles tile sprite i and steps its frame. When tex falls below -100, it moves right by
		/// 1160. While scn is below 5 it also gets a random tile from 3 to 6 and a random flip; 5
		/// becomes 8 to 11 and 6 becomes 12 to 15. At scn 5 or above, the tile is blanked to 0.
		/// Slots 4 and 9, on tiles 8 to 15 with tez1 below 1, jump 8 frames, play sound 6 and fill
		/// slot 50 at x, y with type 83. While t is 0, tiles 20 to 31 cycle 20, 24, 28, 24, 20.
		/// </summary>
		public static void waveng(int i)
{
			if(tex[i]<-100&&scn<5)
			{
				// tez1 starts at 3 plus mrmd[3]. Slots 4 and 9 wait for it to drop below 1.
				tez1[i]=3+mrmd[3];
				tex[i]+=1160;
				tr[i].TileIndex1D=r.Next(3,7);
			if(r.Next(2)==0)
			tr[i].FlipU=false;
			else
			tr[i].FlipU=true;
			if(tr[i].TileIndex1D==5)
			{
				tr[i].TileIndex1D=8+r.Next(4);
			}
			else if(tr[i].TileIndex1D==6)
			{
				tr[i].TileIndex1D=12+r.Next(4);
			}
			}
			else if(tex[i]<-100&&scn!=0)
			{
				tex[i]+=1160;
				tr[i].TileIndex1D=0;
			}
			tr[i].Position = new Vector2(tex[i], tey[i]);
			if((tr[4].TileIndex1D>=8&&tr[4].TileIndex1D<=15)&&tez1[4]<1)
			{
				tr[4].TileIndex1D+=8;
				soundPlayer[6].Play();
				enz[50]=-1;
				enx[50]=x;
				eny[50]=y;
				eni[50]=83;
			}
			if((tr[9].TileIndex1D>=8&&tr[9].TileIndex1D<=15)&&tez1[9]<1)
			{
				tr[9].TileIndex1D+=8;
				soundPlayer[6].Play();
				enz[50]=-1;
				enx[50]=x;
				eny[50]=y;
				eni[50]=83;
			}
			if (t==0)
			{
			switch(tr[i].TileIndex1D)
			{
			case 20: 
				{
					tr[i].TileIndex1D+=4;
					tez1[i]=1;
					
					break;
				}
				case 21: {
					tr[i].TileIndex1D+=4;
					tez1[i]=1;
				
					
					break;
				}
				case 22: {
					tr[i].TileIndex1D+=4;
					tez1[i]=1;
					
					
					break;
				}
				case 23: {
					tr[i].TileIndex1D+=4;
					tez1[i]=1;
					
					
					break;
				}
				case 24: {
					// tez1 is 1 or -1 here, so tile 24 moves on to 28 or back to 20.
					tr[i].TileIndex1D+=tez1[i]*4;
					break;
				}
				case 25: {
					tr[i].TileIndex1D+=tez1[i]*4;
					break;
				}
				case 26: {
					tr[i].TileIndex1D+=tez1[i]*4;
					break;
				}
				case 27: {
					tr[i].TileIndex1D+=tez1[i]*4;
					break;
				}
				
				case 28: {
					tr[i].TileIndex1D-=4;
					tez1[i]=-1;
					break;
				}
				case 29: {
					tr[i].TileIndex1D-=4;
					tez1[i]=-1;
					break;
				}
				case 30: {
					tr[i].TileIndex1D-=4;
					tez1[i]=-1;
					break;
				}
				case 31: {
					tr[i].TileIndex1D-=4;
					tez1[i]=-1;
					break;
				}
				default:
					break;
			}
			}
			
			}
		
		/// <summary>
		/// Steps the frame of tile sprite i only when t is 3 and its tile is above 4. Tiles 8 to 19
		/// ping-pong within groups of three, for example 8, 9, 10, 9, 8, with tez1 holding the
		/// direction. Tiles 24 to 31 form even/odd pairs that react to whether tex is left of x and
		/// to FlipU. Recycling works as in waveng, but tez1 resets to 1 and the start tiles are 8,
		/// 11, 14, 17 or 24, 26, 28, 30.
		/// </summary>
		public static void waven(int i)
		{
			if(tr[i].TileIndex1D>4 &&t==3 )
			{
			switch(tr[i].TileIndex1D)
			{
			case 8: {
				tr[i].TileIndex1D+=1;
				tez1[i]=1;
				break;
			}
				case 11: {
					tr[i].TileIndex1D+=1;
					tez1[i]=1;
					
					break;
				}
				case 14: {
					tr[i].TileIndex1D+=1;
					tez1[i]=1;
					
					break;
				}
				case 17: {
					tr[i].TileIndex1D+=1;
					tez1[i]=1;
					
					break;
				}
				case 9: {
					tr[i].TileIndex1D+=tez1[i];
					break;
				}
				case 12: {
					tr[i].TileIndex1D+=tez1[i];
					break;
				}
				case 15: {
					tr[i].TileIndex1D+=tez1[i];
					break;
				}
				case 18: {
					tr[i].TileIndex1D+=tez1[i];
					break;
				}
				
				case 10: {
					tr[i].TileIndex1D-=1;
					tez1[i]=-1;
					break;
				}
				case 13: {
					tr[i].TileIndex1D-=1;
					tez1[i]=-1;
					break;
				}
				case 16: {
					tr[i].TileIndex1D-=1;
					tez1[i]=-1;
					break;
				}
				case 19: {
					tr[i].TileIndex1D-=1;
					tez1[i]=-1;
					break;
				}
				
				case 24:
				case 26:
				case 28:
				case 30:
				{
					// An even tile advances to its odd partner only when the facing matches the
					// side of x it is on.
					if(!tr[i].FlipU&&tex[i]<x)
					{
						tr[i].TileIndex1D+=1;
						break;
					}
					else if(tr[i].FlipU&&tex[i]>=x)
					{
						tr[i].TileIndex1D+=1;
						break;
					}
					
					break;
				}
				case 25:
				case 27:
				case 29:
				case 31: 
				{
					
					// An odd tile in that matching state flips its facing. Once the state no
					// longer matches, a later call drops it back to the even tile.
					if(!tr[i].FlipU&&tex[i]<x)
					{
						
						tr[i].FlipU=true;
						tr[i].FlipU=true;
					}
					else if(tr[i].FlipU&&tex[i]>=x)
					{
						tr[i].FlipU=false;
						tr[i].FlipU=false;
					}
					else if(tr[i].FlipU&&tex[i]<x || !tr[i].FlipU&&tex[i]>=x)
					tr[i].TileIndex1D-=1;
					break;
				}
				default:
					break;
			}
			}
			
			if(tex[i]<-100&&scn<5)
			{
				tez1[i]=1;
				tex[i]+=1160;
				tr[i].TileIndex1D=r.Next(3,7);
			if(r.Next(2)==0)
			tr[i].FlipU=false;
			else
			tr[i].FlipU=true;
			if(tr[i].TileIndex1D==5)
			{
				tr[i].TileIndex1D=8+r.Next(4)*3;
			}
			else if(tr[i].TileIndex1D==6)
			{
				tr[i].TileIndex1D=24+r.Next(4)*2;
			}
			
			}
			else if(tex[i]<-100&&scn!=0)
			{
				tex[i]+=1160;
				tr[i].TileIndex1D=0;
			}
			
			tr[i].Position = new Vector2(tex[i], tey[i]);
		}
		
		/// <summary>
		/// Same recycling as waven, but tiles 8 to 19 react to distance. A start tile advances when
		/// tex is within 80 of x and sets tez1 to 10. The middle frame follows the sign of tez1.
		/// The top frame stays while within range and resets tez1 to 5. Out of range it counts tez1
		/// down and drops back when it hits 0, so from 10 it falls after ten calls and then goes 9,
		/// 8.
		/// </summary>
		public static void waven2(int i)
		{
			if(tr[i].TileIndex1D>4 &&t==3 )
			{
			switch(tr[i].TileIndex1D)
			{
			case 8: {
				if(tex[i]-80<x &&tex[i]+80>x)
				{
				tez1[i]=10;
				tr[i].TileIndex1D+=1;
				}
				break;
			}
			case 11: {
				if(tex[i]-80<x &&tex[i]+80>x)
				{
				tez1[i]=10;
				tr[i].TileIndex1D+=1;
				}
				break;
				}
				case 14: {
					if(tex[i]-80<x &&tex[i]+80>x)
				{
				tez1[i]=10;
				tr[i].TileIndex1D+=1;
				}
				break;
				}
				case 17: {
					if(tex[i]-80<x &&tex[i]+80>x)
				{
				tez1[i]=10;
				tr[i].TileIndex1D+=1;
				}
				break;
				}
				case 9: {
					
					if(tez1[i]>0)
					tr[i].TileIndex1D+=1;
					else
					tr[i].TileIndex1D-=1;
					break;
				}
				case 12: {
					if(tez1[i]>0)
					tr[i].TileIndex1D+=1;
					else
					tr[i].TileIndex1D-=1;
					break;
				}
				case 15: {
					if(tez1[i]>0)
					tr[i].TileIndex1D+=1;
					else
					tr[i].TileIndex1D-=1;
					break;
				}
				case 18: {
					if(tez1[i]>0)
					tr[i].TileIndex1D+=1;
					else
					tr[i].TileIndex1D-=1;
					break;
				}
				
				case 10: {
					if(tex[i]-80<x &&tex[i]+80>x)
					{
				tez1[i]=5;
						break;
					}
					tez1[i]-=1;
					if(tez1[i]==0)
					tr[i].TileIndex1D-=1;
					break;
				}
				case 13: {
					if(tex[i]-80<x &&tex[i]+80>x)
					{
				tez1[i]=5;
						break;
					}
					tez1[i]-=1;
					if(tez1[i]==0)
					tr[i].TileIndex1D-=1;
					break;
				}
				case 16: {
					if(tex[i]-80<x &&tex[i]+80>x)
					{
				tez1[i]=5;
						break;
					}
					tez1[i]-=1;
					if(tez1[i]==0)
					tr[i].TileIndex1D-=1;
					break;
				}
				case 19: {
					if(tex[i]-80<x &&tex[i]+80>x)
					{
				tez1[i]=5;
						break;
					}
					tez1[i]-=1;
					if(tez1[i]==0)
					tr[i].TileIndex1D-=1;
					break;
				}
				
				case 24:
				case 26:
				case 28:
				case 30:
				{
					// A random 0 to 2 is added per call. Past 10 the counter resets and the tile
					// moves to its odd partner, which takes about 11 calls on average.
					tez1[i]+=r.Next(3);
					if(tez1[i]>10)
					{
						tez1[i]=0;
						tr[i].TileIndex1D+=1;
					}
					break;
				}
				case 25:
				case 27:
				case 29:
				case 31: 
				{
					tez1[i]+=r.Next(3);
					if(tez1[i]>10)
					{
						tez1[i]=0;
						tr[i].TileIndex1D-=1;
					}
					break;
				}
				default:
					break;
			}
			}
			
			if(tex[i]<-100&&scn<5)
			{
				tez1[i]=1;
				tex[i]+=1160;
				tr[i].TileIndex1D=r.Next(3,7);
			if(r.Next(2)==0)
			tr[i].FlipU=false;
			else
			tr[i].FlipU=true;
			if(tr[i].TileIndex1D==5)
			{
				tr[i].TileIndex1D=8+r.Next(4)*3;
			}
			else if(tr[i].TileIndex1D==6)
			{
				tr[i].TileIndex1D=24+r.Next(4)*2;
			}
			}
			else if(tex[i]<-100&&scn!=0)
			{
				tex[i]+=1160;
				tr[i].TileIndex1D=0;
			}
			
			tr[i].Position = new Vector2(tex[i], tey[i]);
		
		}
		
		/// <summary>
		/// Behaves as waven2, except the top frame of each three-tile group drops straight back by
		/// 2 to its start tile when tez1 reaches 0.
		/// </summary>
		public static void waven4(int i)
		{
			if(tr[i].TileIndex1D>4 &&t==3 )
			{
			switch(tr[i].TileIndex1D)
			{
			case 8: {
				if(tex[i]-80<x &&tex[i]+80>x)
				{
				tez1[i]=10;
				tr[i].TileIndex1D+=1;
				}
				break;
			}
			case 11: {
				if(tex[i]-80<x &&tex[i]+80>x)
				{
				tez1[i]=10;
				tr[i].TileIndex1D+=1;
				}
				break;
				}
				case 14: {
					if(tex[i]-80<x &&tex[i]+80>x)
				{
				tez1[i]=10;
				tr[i].TileIndex1D+=1;
				}
				break;
				}
				case 17: {
					if(tex[i]-80<x &&tex[i]+80>x)
				{
				tez1[i]=10;
				tr[i].TileIndex1D+=1;
				}
				break;
				}
				case 9: {
					
					if(tez1[i]>0)
					tr[i].TileIndex1D+=1;
					else
					tr[i].TileIndex1D-=1;
					break;
				}
				case 12: {
					if(tez1[i]>0)
					tr[i].TileIndex1D+=1;
					else
					tr[i].TileIndex1D-=1;
					break;
				}
				case 15: {
					if(tez1[i]>0)
					tr[i].TileIndex1D+=1;
					else
					tr[i].TileIndex1D-=1;
					break;
				}
				case 18: {
					if(tez1[i]>0)
					tr[i].TileIndex1D+=1;
					else
					tr[i].TileIndex1D-=1;
					break;
				}
				
				case 10: {
					if(tex[i]-80<x &&tex[i]+80>x)
					{
				tez1[i]=5;
						break;
					}
					tez1[i]-=1;
					if(tez1[i]==0)
					tr[i].TileIndex1D-=2;
					break;
				}
				case 13: {
					if(tex[i]-80<x &&tex[i]+80>x)
					{
				tez1[i]=5;
						break;
					}
					tez1[i]-=1;
					if(tez1[i]==0)
					tr[i].TileIndex1D-=2;
					break;
				}
				case 16: {
					if(tex[i]-80<x &&tex[i]+80>x)
					{
				tez1[i]=5;
						break;
					}
					tez1[i]-=1;
					if(tez1[i]==0)
					tr[i].TileIndex1D-=2;
					break;
				}
				case 19: {
					if(tex[i]-80<x &&tex[i]+80>x)
					{
				tez1[i]=5;
						break;
					}
					tez1[i]-=1;
					if(tez1[i]==0)
					tr[i].TileIndex1D-=2;
					break;
				}
				
				case 24:
				case 26:
				case 28:
				case 30:
				{
					tez1[i]+=r.Next(3);
					if(tez1[i]>10)
					{
						tez1[i]=0;
						tr[i].TileIndex1D+=1;
					}
					break;
				}
				case 25:
				case 27:
				case 29:
				case 31: 
				{
					tez1[i]+=r.Next(3);
					if(tez1[i]>10)
					{
						tez1[i]=0;
						tr[i].TileIndex1D-=1;
					}
					break;
				}
				default:
					break;
			}
			}
			
			if(tex[i]<-100&&scn<5)
			{
				tez1[i]=1;
				tex[i]+=1160;
				tr[i].TileIndex1D=r.Next(3,7);
			if(r.Next(2)==0)
			tr[i].FlipU=false;
			else
			tr[i].FlipU=true;
			if(tr[i].TileIndex1D==5)
			{
				tr[i].TileIndex1D=8+r.Next(4)*3;
			}
			else if(tr[i].TileIndex1D==6)
			{
				tr[i].TileIndex1D=24+r.Next(4)*2;
			}
			}
			else if(tex[i]<-100&&scn!=0)
			{
				tex[i]+=1160;
				tr[i].TileIndex1D=0;
			}
			
			tr[i].Position = new Vector2(tex[i], tey[i]);
		
		}
		
		/// <summary>
		/// Every tile from 8 to 23 toggles with its even/odd partner on the same random counter,
		/// which passes 10 after about 11 calls on average. Recycled sprites start on 8, 10, 12, 14
		/// or 16, 18, 20, 22.
		/// </summary>
		public static void waven5(int i)
		{
			if(tr[i].TileIndex1D>4 &&t==3 )
			{
			switch(tr[i].TileIndex1D)
			{
			case 8: 
			case 10: 
			case 12: 
			case 14: 
				{
					tez1[i]+=r.Next(3);
				if(tez1[i]>10)
				{
					tez1[i]=0;
					tr[i].TileIndex1D+=1;
				}
				break;
			}
			case 9: 
			case 11: 
			case 13: 
			case 15: 
			{
				tez1[i]+=r.Next(3);
				if(tez1[i]>10)
				{
					tez1[i]=0;
					tr[i].TileIndex1D-=1;
				}
				break;
				}
				case 16: 
				case 18:
				case 20:
				case 22: 
				{
					tez1[i]+=r.Next(3);
				if(tez1[i]>10)
				{
					tez1[i]=0;
					tr[i].TileIndex1D+=1;
				}
				break;
				}
				case 17: 
				case 19: 
				case 21: 
				case 23: {
					tez1[i]+=r.Next(3);
				if(tez1[i]>10)
				{
					tez1[i]=0;
					tr[i].TileIndex1D-=1;
				}
				break;
				}
				default:
					break;
			}
			}
			
			if(tex[i]<-100&&scn<5)
			{
				tez1[i]=1;
				tex[i]+=1160;
				tr[i].TileIndex1D=r.Next(3,7);
			if(r.Next(2)==0)
			tr[i].FlipU=false;
			else
			tr[i].FlipU=true;
			if(tr[i].TileIndex1D==5)
			{
				tr[i].TileIndex1D=8+r.Next(4)*2;
			}
			else if(tr[i].TileIndex1D==6)
			{
				tr[i].TileIndex1D=16+r.Next(4)*2;
			}
			}
			else if(tex[i]<-100&&scn!=0)
			{
				tex[i]+=1160;
				tr[i].TileIndex1D=0;
			}
			
			tr[i].Position = new Vector2(tex[i], tey[i]);
		
		}
	/// <summary>
	/// Builds a fresh SpriteList in sl[2] over tretex and creates tr[2+o..4] and tr[7+o..9], then
	/// adds the list to the scene. With o at 3 or more, both loops are empty and an empty list is
	/// added.
	/// </summary>
	public static void setre(int o)
	{
	
		int j=0;
		sl[2]=new SpriteList(tretex);
		for(int i=2;i<5-o;i++)
		{
			j=i+o;
			tr[j]=new SpriteTile();
			tr[j].TextureInfo=tretex;
			tr[j].TileIndex1D=0;
			tr[j].Quad.S = tr[j].CalcSizeInPixels();
			tr[j].CenterSprite();
			tr[j].Position=new Vector2(tex[j],tey[j]);
			// The scale grows with the index: with o 0, tr[2..4] get 0.7, 0.85 and 1.0.
			tr[j].Scale=new Vector2(0.4f+j*0.15f,0.4f+j*0.15f);
		}
			for(int i=7;i<10-o;i++)
			{	
				j=i+o;
				tr[j]=new SpriteTile();
				tr[j].TextureInfo=tretex;
				tr[j].TileIndex1D=0;
				tr[j].Quad.S = tr[j].CalcSizeInPixels();
				tr[j].CenterSprite();
				tr[j].Position=new Vector2(tex[j],tey[j]);
				// Subtracting 5 gives tr[j] and tr[j+5] the same scale, for example tr[7] at 0.7.
				tr[j].Scale=new Vector2(0.4f+(j-5)*0.15f,0.4f+(j-5)*0.15f);
			}
			
			for(int i=2+o;i<5;i++)
			{
				
				// Children are added in pairs, tr[i] then tr[i+5].
				sl[2].AddChild(tr[i]);
	
				sl[2].AddChild(tr[i+5]);
			}
			scene.AddChild(sl[2]);
	}
		/// <summary>
		/// Initialize must run first. The loop continues until the static loop flag is cleared;
		/// each pass handles events, runs the game Update and then calls Render.
		/// </summary>
		public static void Main(string[] args)
		{	
			// Set up the Director.
			Initialize();
			
			
			// Run the game loop.
			while (loop) {
				SystemEvents.CheckEvents();
				Update();
				Render();
			}
			
			// Clean up the resources.
			Director.Terminate();
		
		}
		
		/// <summary>
		/// Checks system events a second time each frame, then the Director update, render, buffer
		/// swap and PostSwap run in that order.
		/// </summary>
		public static void Render()
		{
			// Check the system events.
			SystemEvents.CheckEvents();
			
			// Refresh the Director.
			Director.Instance.Update();
			
			// Draw your graphics.
			Director.Instance.Render();
			
			// Swap the buffer.
			Director.Instance.GL.Context.SwapBuffers();
			
			// Tell the Director that the drawing has completed.
			Director.Instance.PostSwap();
		}
	}
}
