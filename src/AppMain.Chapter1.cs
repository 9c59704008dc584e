/*
 * Runs one frame of the boss stage: it scrolls star layers, moves and collides the 11 bullet
 * slots, spawns and moves up to 30 boss bullets, and steps the boss through its phases. All state
 * lives in shared static arrays and counters. scn holds the phase (0 normal, 1 music fade, 2
 * entry, 3 fight, 4 death fall, 5 enemy wave) and cnt counts frames. Phases advance only on cnt
 * values and on boz, the boss health, which falls from 1 toward 0.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;

using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
public partial class AppMain
{
public static void boss100()// BOSS 
{
// At 0.005 per frame a full volume of 1 fades out in about 200 frames, before scn 2 begins at cnt
// 300.
if (scn==1&&bgmPlayer.Volume>0.005f){bgmPlayer.Volume-=0.005f;}// Fade out
for (int i=2;i<5;i++ )// STARS
{
waveng(i);
// Outside phases 2-4 the layers scroll left 3, 4 and 5 px per frame, and the second loop gives the
// same speeds to slots 7-9.
if (scn<2||scn>4)
{tex[i]-=i+1;}
}
for (int i=7;i<10;i++)
{
waveng(i);
if (scn<2||scn>4)
{tex[i]-=i-4;}
}
for (int i=0;i<11;i++)// BULLET
{
// blz is each slot's state: 1 flies forward, negative flies backward, 2-34 grows as a hit flash,
// 35-50 bursts, 59-60 fades, and 0 is free.
if (blz[i]==1)//Fire
	{
	// blr is an angle in half turns, and the bullet moves 20 px per frame.
	blx[i]+=20f*FMath.Cos(Math.Pi*blr[i]);
	bly[i]+=20f*FMath.Sin(Math.Pi*blr[i]);
	blt[i].Color=new Vector4(1f,1f,1f,1f);
	}
if (blz[i]<0)//Erase
	{
	blx[i]-=20f*FMath.Cos(Math.Pi*blr[i]);
	bly[i]-=20f*FMath.Sin(Math.Pi*blr[i]);
	// A reversed bullet's counter drops 20 per frame until it falls below bs*-200 and is cleared.
	blz[i]-=20;
	blt[i].Color=new Vector4(1f,1f,1f,1f);
	}
if (blz[i]>34&&blz[i]<51)//Ene burst
	{
	blt[i].Scale=new Vector2(1f,1f);
	bly[i]+=1f;
	blz[i]+=1;
	}
if (blz[i]>49)//Ene3X
	{
	blt[i].Color=new Vector4(1f,1f,1f,1f-(blz[i]-50)*0.1f);
	blz[i]+=1;
	bly[i]+=1;
	}
// A hit sets blz to 2, which steps 2, 5, ... 35 in the flash branch. The tile code then jumps it
// to 59, and the next frame's fade sets 60, which is cleared here.
if (blz[i]==60||blx[i]<0||blx[i]>960||bly[i]>544||bly[i]<0||blz[i]<bs*-200)//banish
	{blx[i]=0;bly[i]=0;blz[i]=0;tbt[i]=0;blr[i]=0f;blt[i].Scale=new Vector2(1f,1f);}
if (blz[i]>1&&blz[i]<35)//Ene Flying
	{
	blt[i].Scale=new Vector2(1f+blz[i]/10f,1f+blz[i]/15f);
	blt[i].Rotation=Vector2.Rotation(blz[i]/50f);
	blz[i]+=3;
	blt[i].Color=new Vector4(1f,1f,1f,0.9f);
	}
blt[i].Position=new Vector2(blx[i],bly[i]);
for (int j=0;j<50;j++)//Strike 0.1.12
	{
	float hitY;
	int hitW,hitH;
	hitY=eny[j];
	hitW=25;hitH=25;
	if (eni[j]==42){hitY+=FMath.Sin(enx[j]/50f)*50f;}
	if (eni[j]==102){hitW=60;hitH=40;}
	if (eni[j]==117){hitW=40;hitH=60;}
	// Each tbt level stretches the bullet's vertical reach by 12 px. Types 42, 102 and 117 change
	// the box.
	if (enx[j]-hitW<blx[i]&&enx[j]+hitW>blx[i]&&hitY-hitH<bly[i]+tbt[i]*12&&hitY+hitH>bly[i]-tbt[i]*12)
	{
	if (blz[i]==1||blz[i]<0)// ene&bullet
		{
		if (enz[j]>0)
			{
			blz[i]=2;
			tbt[i]=0;
			enz[j]-=1;
			if (enz[j]<1){eny[j]+=20f;}
			soundPlayer[1].Play();
			// Forcing j to 50 ends the loop, so one bullet damages at most one enemy.
			j=50;
			}
		}
	}
	}
for (int j=0;j<50;j++)
	{
	// Types 1-11 are tested at their drawn, swaying x. A touch from the point tcx,tcy or from a
	// bullet adds 12 to the type and fixes x at that spot.
	float enemyX=enx[j]+FMath.Sin(eny[j]/10f)*10f-eny[j];
	if (eni[j]>0&&eni[j]<12&&enemyX-20f<tcx+20&&enemyX+20f>tcx-20&&eny[j]-20f<tcy+20&&eny[j]+20f>tcy-20)
		{
		eni[j]+=12;
		enz[j]=-1;
		enx[j]=enemyX;
		break;
		}
	else if (eni[j]>0&&eni[j]<12&&enemyX-20f<blx[i]&&enemyX+20f>blx[i]&&eny[j]-20f<bly[i]&&eny[j]+20f>bly[i])
		{
		blz[i]=2;
		tbt[i]=0;
		eni[j]+=12;
		enz[j]=-1;
		enx[j]=enemyX;
		soundPlayer[1].Play();
		j=50;
		}
	}
// Slots 4 and 9 can be shot only while their tile is 8-15, they have hit points left, and they are
// left of x 840.
if (tr[4].TileIndex1D>=8&&tr[4].TileIndex1D<=15&&tez1[4]>0&&mrmd[3]>1&&tex[4]<840f)
		{
		if (tex[4]-120f<blx[i]&&tex[4]+120f>blx[i]&&tey[4]-120f<bly[i]+tbt[i]*12&&tey[4]+120f>bly[i]-tbt[i]*12)
		{
		if (blz[i]==1||blz[i]<0)// ene&bullet
			{
			blz[i]=2;
			tbt[i]=0;
			tez1[4]-=1;
			soundPlayer[7].Play();
			}
		}
		}
if (tr[9].TileIndex1D>=8&&tr[9].TileIndex1D<=15&&tez1[9]>0&&mrmd[3]>1&&tex[9]<840f)
		{
		if (tex[9]-120f<blx[i]&&tex[9]+120f>blx[i]&&tey[9]-120f<bly[i]+tbt[i]*12&&tey[9]+120f>bly[i]-tbt[i]*12)
		{
		if (blz[i]==1||blz[i]<0)// ene&bullet
			{
			blz[i]=2;
			tbt[i]=0;
			tez1[9]-=1;
			soundPlayer[7].Play();
			}
		}
		}
if (boy-76f<bly[i]+tbt[i]*12&&boy+76f>bly[i]-tbt[i]*12&&box-127f<blx[i]&&box+127f>blx[i]&&scn==3)
		{
		if (blz[i]==1||blz[i]<0)//BOSS bullet
			{
			if (boz>0f)// BOSS live
				{
				// An uncharged hit removes 0.004, so 250 hits empty a full boss. A charged shot
				// adds rd and tbt thousandths before the doubling.
				float damage=0.002f;
				if (blr[i]!=0f&&tb>0)
					{damage+=0.001f*rd+tbt[i]*0.001f;}
				boz-=damage*2f;
				blz[i]=2;
				tbt[i]=0;
				soundPlayer[1].Play();
				// The sprite darkens with damage: at boz 0.5, bozz is 0.65.
				float bozz=1f-(1f-boz)*0.7f;
				sl[2].Color=new Vector4(bozz,bozz,bozz,1);
				}
			}
		}
		
int tile=0;// Btn Display 

// While tb is held, tbt climbs every other frame up to tb and picks tiles from 24 up.
if (tb>0&&(blz[i]==1||blz[i]<0)){if (tb>tbt[i]&&t%2==0){tbt[i]+=1;}tile=24+tbt[i];}
else if (tb==0&&tbt[i]>0){tile=24+tbt[i];}
else if (blz[i]==1||blz[i]<0){tile=15;}
else if (blz[i]>3&&blz[i]<36){tile=16;}
else if (blz[i]>35){blz[i]=59;tile=16;}

blt[i].TileIndex1D=tile;

if (tbt[i]>0&&blz[i]==1){blt[i].Rotation=Vector2.Rotation(Math.Pi/-2f);}// triangle
else if (blz[i]==1){blt[i].Rotation=Vector2.Rotation(Math.Pi*blr[i]);}
else if (tbt[i]>0&&blz[i]<0){blt[i].Rotation=Vector2.Rotation(Math.Pi/2f);} // triangle
else if (blz[i]<0){blt[i].Rotation=Vector2.Rotation(Math.Pi*blr[i]-Math.Pi);}
}
	// enemy bullet
if (r.Next(10)==9&&scn==3)
	{
	for (int i=0;i<30;i++)
		{
		// tbr stores the aim plus 180 degrees, and the movement adds 180 again, so shots head
		// toward the player at 5 px per frame.
		if (tbz[i]==0&&t3==0f){tbz[i]=17;tbx[i]=box-40f;tby[i]=boy;tbr[i]=180f+FMath.Atan2(y-boy,x-box)*180f/Math.Pi;i=50;}
		}
	}
for (int i=0;i<30;i++)
	{
	if (tbz[i]>0)//Enemy Bullet
		{
		tbx[i]+=5f*FMath.Cos(Math.Pi/180f*(180f+tbr[i]));
		tby[i]+=5f*FMath.Sin(Math.Pi/180f*(180f+tbr[i]));
		tbl[i].Color=new Vector4(1f,1f,1f,1f);
		}
	if (tbx[i]>960||tbx[i]<0||tby[i]>544||tby[i]<0){tbx[i]=0;tby[i]=0;tbz[i]=0;tbr[i]=0f;}
	int hitSize=16;
	if (tbz[i]==17){hitSize=25;}
	// A nonzero t3 blocks further hits and new boss shots. Slot 10 shows the hit flash.
	if (t3==0&&tbx[i]-hitSize<x&&tbx[i]+hitSize>x&&tby[i]-hitSize<y&&tby[i]+hitSize>y)
		{
		blx[10]=tbx[i];bly[10]=tby[i];blz[10]=2;t3=0.001f;sp-=1;soundPlayer[5].Play();soundPlayer[1].Play();
		tbx[i]=0;tby[i]=0;tbz[i]=0;tbr[i]=0f;
		}
	tbl[i].Position=new Vector2(tbx[i],tby[i]);
	tbl[i].TileIndex1D=tbz[i];
	}
	// BOSS
if (boy-76f<y&&boy+76f>y&&box-127f<x&&box+127f>x&&scn==3&&t3==0f&&boz>0f){blx[10]=x;bly[10]=y;blz[10]=2;t3=0.001f;sp-=1;soundPlayer[5].Play();soundPlayer[1].Play();}
cnt+=1;
if (cnt>9000&&scn==0){scn=1;cnt=0;}
if (scn==1&&cnt==300){scn=2;bos.Color=new Vector4(1f,1f,1f,1f);bgmPlayer.Stop();bgmPlayer.Volume=1f;bgmPlayer.Dispose();bgmPlayer=null;bgmPlayer=bgm[1].CreatePlayer();bgmPlayer.Play();bgmPlayer.Loop=false;}
if (scn==2&&cnt==975){scn=3;bos.Rotation=Vector2.Rotation(-Math.Pi);boz-=0.002f;bgmPlayer.Stop();bgmPlayer.Volume=1f;bgmPlayer.Dispose();bgmPlayer=null;bgmPlayer=bgm[2].CreatePlayer();bgmPlayer.Play();bgmPlayer.Loop=true;}
// Over 600 frames at 1.2 px the boss moves 720 px left. At exactly cnt 600 neither branch runs.
if (scn==2&&cnt<600){box-=1.2f;bos.Position=new Vector2(box,boy);if (eni[50]==0){enz[50]=-1;enx[50]=x;eny[50]=y;eni[50]=82;soundPlayer[6].Play();}}
else if (scn==2&&cnt>600){bos.Rotation=Vector2.Rotation((cnt-600)*0.008f);box-=0.01f;bos.Position=new Vector2(box,boy);}		
else if (scn==3&&boz>0f||boz<1f&&scn>9)
	{
	boy+=bmv2*10f;
	if (boy>500){boy=500f;bmv2=-1f;}
	if (boy<50){boy=50f;bmv2=1f;}
	bos.Position=new Vector2(box,boy);
	}
else if (scn==3&&boz<=0f){scn=4;cnt=0;bgmPlayer.Stop();bgmPlayer.Dispose();}
else if (scn==4){bos.Rotation=Vector2.Rotation(1.57f+(cnt-600)*0.08f);bos.Position=new Vector2(box,boy-cnt*cnt/5);sl[3].Color=new Vector4(1f,1f,1f,0.75f);if (boy-cnt*cnt/5<-200f){scn=5;cnt=0;box=130f;boy=272f;bos.Rotation=Vector2.Rotation(0f);boz=1f;bmv3=0;bos.TileIndex1D-=15;sl[3].Color=new Vector4(1f,1f,1f,1f);}}
else if (scn==5&&cnt<200&&cnt%4==0){int slot=cnt/4;eni[slot]=r.Next(7)+45;eny[slot]=0f;enz[slot]=-1;enx[slot]=r.Next(500,900);soundPlayer[1].Play();}
else if (scn==5&&cnt==500&&mrmd[3]<2){op=47;scn=0;}
else if (scn==5&&cnt==507){scn=0;cnt=0;op=31;}
if (boz<0.75f&&bmv3==0){bmv3=1;bos.TileIndex1D+=5;}
if (boz<0.5f&&bmv3==1){bmv3=2;bos.TileIndex1D+=5;}
if (boz<0.25f&&bmv3==2){bmv3=3;bos.TileIndex1D+=5;}
// The tile bounces within its block of five, one step on each frame where t is 0.
if (t==0){bos.TileIndex1D+=bmv;}
if (bos.TileIndex1D%5==4){bmv=-1;}
else if (bos.TileIndex1D%5==0){bmv=1;}
if (scn==3&&boz>0f)
	{
	ste[5].TileIndex1D=43;
	ste[9].TileIndex1D=44;
	// The health bar's width tracks boz.
	ste[9].Scale=new Vector2(boz,1f);
	}
else
	{
	ste[5].TileIndex1D=0;
	ste[9].TileIndex1D=0;
	ste[9].Scale=new Vector2(1f,1f);
	}

if (scn>10&&t3==0){end2();}
}
}
}
