/*
 * Runs one frame of a boss stage, driven by the phase value scn and the frame counter cnt. Phase 0
 * scrolls two rows of tiles. After 9000 frames, phase 1 fades the music and walks the boss in, and
 * phase 3 is the fight. Phase 4 slides the beaten boss away, and phase 5 drops enemies before
 * returning to phase 0. Each frame also moves the eleven player shots (bl arrays) against enemies,
 * tiles and boss, then the 30 boss shots (tb arrays) against the player at x, y.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace bridaza
{
	public partial class AppMain
	{
		public static void boss600()
		{
			// Losing 0.005 per frame empties a volume of 1.0 in about 200 frames, well before
			// phase 1 ends at cnt 400.
			if(scn == 1 && bgmPlayer.Volume > 0.005f){
			bgmPlayer.Volume -= 0.005f;
			}
			// Both rows move at 3, 4 and 5 pixels per frame (i+1 here, i-4 below); a tile past
			// -100 jumps 1160 ahead with a random tile and flip.
			for(int i = 2 ; i < 5 ; i++){
			if(mrmd[3] < 2){
			if(tex[i] < -100f && scn < 5){
			tez1[i] = 1;
      tex[i] += 1160f ;
			tr[i].TileIndex1D = r.Next(4) + 1;
			if(r.Next(2) == 0){
			tr[i].FlipU = false;
			}else{
			tr[i].FlipU = true;
			}
			}else if(tex[i] < -100f && scn != 0){
      tex[i] += 1160f ;
			tr[i].TileIndex1D = 0;
			}
			tr[i].Position = new Vector2(tex[i], tey[i]);
			}else{
			waveng(i);
			}
			if(scn < 2 || scn > 4){
			tex[i] -= (i+1);
			}
			}
			for(int i = 7 ; i < 10 ; i++){
			if(mrmd[3] < 2){
			if(tex[i] < -100f && scn < 5){
			tez1[i] = 1;
      tex[i] += 1160f ;
			tr[i].TileIndex1D = r.Next(4) + 1;
			if(r.Next(2) == 0){
			tr[i].FlipU = false;
			}else{
			tr[i].FlipU = true;
			}
			}else if(tex[i] < -100f && scn != 0){
      tex[i] += 1160f ;
			tr[i].TileIndex1D = 0;
			}
			tr[i].Position = new Vector2(tex[i], tey[i]);
			}else{
			waveng(i);
			}
			if(scn < 2 || scn > 4){
			tex[i] -= (i-4);
			}
			}
			// blz is each shot's state: 1 flies forward along blr half-turns, negative flies
			// backward, 2 or more plays the burst.
			for(int i = 0 ; i < 11 ; i++){
			if(blz[i] == 1){
			blx[i] += 20*FMath.Cos(Math.Pi*blr[i]);
			bly[i] += 20*FMath.Sin(Math.Pi*blr[i]);
			blt[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			}
			if(blz[i] < 0){
			blx[i] -= 20*FMath.Cos(Math.Pi*blr[i]);
			bly[i] -= 20*FMath.Sin(Math.Pi*blr[i]);
			blz[i] -= 20;
			blt[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f) ;
			}
			if(blz[i] > 34 && blz[i] < 51){
			blt[i].Scale = new Vector2(1, 1);
			bly[i] ++;
			blz[i]++;
			}
			if(blz[i] > 49){
			blt[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f - ((blz[i] -50)*0.1f)) ;
			blz[i]++;
			bly[i] ++;
			}
			// A backward shot loses 20 from blz each frame, so bs sets how far it travels before
			// this reset.
			if(blz[i] == 60 || blx[i] < 0 || blx[i] > 960 || bly[i] > 544 || bly[i] < 0 || blz[i] < bs*-200){
			blx[i] = 0f;
			bly[i] = 0f;
			blz[i] = 0;
			tbt[i] = 0;
			blr[i] = 0f ;
			blt[i].Scale = new Vector2(1, 1);
			}
			// A hit sets blz to 2, and it climbs by 3 to 35 as the sprite grows. The next frame
			// makes it 36, and the tile step jumps it to 59. The frame after fades it to alpha 0.1
			// and reaches 60, freeing the slot.
			if(blz[i] > 1 && blz[i] < 35){
			blt[i].Scale = new Vector2(1 + blz[i]/10f , 1 + blz[i]/15f);
			blt[i].Rotation = Vector2.Rotation(blz[i]/50f);
			blz[i]+=3;
			blt[i].Color = new Vector4(1.0f, 1.0f, 1.0f, 0.9f) ;
			}
			blt[i].Position = new Vector2(blx[i], bly[i]);
			// Only a live shot hits, with tbt*12 stretching its box vertically; enz counts hits
			// left, and the first struck enemy ends the scan.
			for(int j = 0 ; j < 50 ; j++){
			float hitY = eny[j], hitH=25,hitW=25 ;
			if(eni[j]==42){hitY+=FMath.Sin(enx[j]/50)*50;}
			if(eni[j]==102){hitH=40;hitW=60 ;}
			if(eni[j]==117){hitH=60;hitW=40 ;}
			if(enx[j]-hitW < blx[i] && enx[j]+hitW > blx[i] && hitY-hitH  < bly[i]+tbt[i]*12  && hitY+hitH  > bly[i]-tbt[i]*12){
			if(blz[i] == 1||blz[i] <0){
			if(enz[j] > 0){
			blz[i]=2;
			tbt[i] = 0;
			enz[j]--;
			if(enz[j]<1){
			eny[j]+=20;
			}
			soundPlayer[1].Play();
			j=50;
			}
			}
			}
			}
			for(int j = 0 ; j < 50 ; j++){
			// Kinds 1 to 11 are drawn at this wobbled x; contact adds 12 to the kind and pins enx
			// there.
			float enemyX = enx[j]+FMath.Sin(eny[j]/10)*10-eny[j] ;
			if(eni[j]>0 && eni[j] < 12 && enemyX-20 < tcx+20 && enemyX+20 > tcx-20 && eny[j]-20 < tcy+20  && eny[j]+20  > tcy-20){
			eni[j]+=12 ;
			enz[j]=-1 ;
			enx[j]=enemyX ;
			j=50;
			}else if(eni[j]>0 && eni[j] < 12 && enemyX-20 < blx[i] && enemyX+20 > blx[i] && eny[j]-20 < bly[i]  && eny[j]+20  > bly[i]){
			blz[i]=2;
			tbt[i] = 0;
			eni[j] += 12;
			enz[j] = -1;
			enx[j] = enemyX ;
			soundPlayer[1].Play();
			j=50;
			}
			}
			if(tr[4].TileIndex1D >= 8 && tr[4].TileIndex1D <= 15 && tez1[4] > 0 && mrmd[3] > 1 && tex[4] < 840 && tex[4]-120 < blx[i] && tex[4]+120 > blx[i] && tey[4]-120 < bly[i]+tbt[i]*12 && tey[4]+120 > bly[i]-tbt[i]*12){
			if(blz[i] == 1 ||blz[i] <0){
			blz[i]=2;
			tbt[i] = 0;
			tez1[4]--;
			soundPlayer[7].Play();
			}
			}
			if(tr[9].TileIndex1D >= 8 && tr[9].TileIndex1D <= 15 && tez1[9] > 0 && mrmd[3] > 1 && tex[9] < 840 && tex[9]-120 < blx[i] && tex[9]+120 > blx[i] && tey[9]-120 < bly[i]+tbt[i]*12 && tey[9]+120 > bly[i]-tbt[i]*12){
			if(blz[i] == 1 ||blz[i] <0){
			blz[i]=2;
			tbt[i] = 0;
			tez1[9]--;
			soundPlayer[7].Play();
			}
			}
			if(boy-140 < bly[i]+tbt[i]*12  && boy+76  > bly[i]-tbt[i]*12   && box < blx[i] && box+127 > blx[i] && scn == 3){
			if(blz[i] == 1||blz[i] <0){
			if(boz > 0 && bos.TileIndex1D<4){
			// tbt 3 removes 0.004+0.006 = 0.01, so a hundred such hits empty a boz of 1.0.
			boz -= (0.004f+0.002f*tbt[i]);
			blz[i]=2;
			tbt[i] = 0;
			soundPlayer[1].Play() ;
			}
			}
			}
			int tile = 0;
			// While tb is above 0, a live shot's tbt climbs every other frame until it equals tb,
			// and tiles 24 onward show the level.
			if(tb>0 && (blz[i] == 1||blz[i] <0)){
			if(tb>tbt[i] && t%2==0){
			tbt[i]++;
			}
			tile = 24+tbt[i];
			}else if(tb== 0 && tbt[i] > 0){
			tile = 24+tbt[i] ;
			}else if(blz[i] == 1||blz[i] <0){
			tile = 15 ;
			}else if(blz[i] > 3 && blz[i] < 36){
			tile = 16 ;
			}else if(blz[i] > 35){
			blz[i] = 59;
			tile = 16 ;
			}
			blt[i].TileIndex1D = tile ;
			if(tbt[i] > 0 && blz[i] == 1){
			blt[i].Rotation = Vector2.Rotation(Math.Pi/-2);
			}else if(blz[i] == 1){
			blt[i].Rotation = Vector2.Rotation(Math.Pi*blr[i]);
			}else if(tbt[i] > 0 && blz[i] < 0){
			blt[i].Rotation = Vector2.Rotation(Math.Pi/2);
			}else if(blz[i] < 0){
			blt[i].Rotation = Vector2.Rotation(Math.Pi*blr[i]-Math.Pi);
			}
			}
			if(r.Next(10)<9 && bos.TileIndex1D > 5 && scn == 3){
			for(int i = 0 ; i < 30 ; i++){
			if(tbz[i] == 0 && t3==0 ){
			tbz[i] = 22 ;
			tbx[i] = box-r.Next(40)-110f ;
			tby[i] = boy-r.Next(40)-110f ;
			// tbr holds 180 plus the aim angle in degrees. The movement step adds another 180, so
			// the offsets make a full turn and the shot heads at the player, with up to 40 pixels
			// of jitter.
			tbr[i] = 180+FMath.Atan2(y-tby[i]-r.Next(40),x-tbx[i])*180/Math.Pi;
			i = 50 ;
			}
			}
			}
			if(r.Next(20) == 0 && t == 0 && scn == 3){
			for(int i = 0 ; i < 50 ; i++){
			if(r.Next(10) == 9 && eni[i] == 0 && t3==0){
			enx[i] = 1000 ;
			eny[i] = 40+r.Next(6)*90 ;
			enz[i] = 100 ;
			eni[i] = 132 ;
			seten(i);
			i = 50 ;
			}
			}
			}
			for(int i = 0 ; i < 30 ; i++){
			if(tbz[i] > 0){
			int speed = 5 ;
			if(scn == 3){
			speed+=r.Next(10);
			}
			tbx[i] += speed*FMath.Cos(Math.Pi/180*(180+tbr[i]));
			tby[i] += speed*FMath.Sin(Math.Pi/180*(180+tbr[i]));
			// At boss frame 0 every live shot re-aims at the player each frame.
			if(scn == 3 && bos.TileIndex1D==0){
			tbr[i] = 180+FMath.Atan2(y-tby[i],x-tbx[i])*180/Math.Pi;
			}
			}
			if(tbx[i] > 960 || tbx[i] < 0 || tby[i] > 544 || tby[i] < 0){
			tbx[i] = 0f;
			tby[i] = 0f;
			tbz[i] = 0;
			tbr[i] = 0f ;
			}
			int hitSize = 16 ;
			if(tbz[i] == 22){
			hitSize=25 ;
			}
			// A hit moves shot slot 10 here to play its burst and costs one sp. It also sets t3,
			// which blocks hits and launches while nonzero.
			if(t3 == 0 && tbx[i]-hitSize < x && tbx[i]+hitSize > x && tby[i]-hitSize < y  && tby[i]+hitSize  > y){
			blx[10] = tbx[i];
			bly[10] = tby[i];
			blz[10] = 2;
			t3 = 0.001f;
			sp--;
			soundPlayer[5].Play();
			soundPlayer[1].Play();
			tbx[i] = 0f;
			tby[i] = 0f;
			tbz[i] = 0;
			tbr[i] = 0f ;
			}
			tbl[i].Position = new Vector2(tbx[i],tby[i]);
			tbl[i].TileIndex1D = tbz[i] ;
		}
		cnt++;
		if(cnt > 9000 && scn == 0){
		scn = 1 ;
		cnt = 0 ;
		}
		// At cnt 400 the music is swapped for a looping bgm[2] player, and the phase 3 branch
		// below runs in this same frame.
		if(scn == 1 && cnt == 400){
		scn = 3 ;
		bmv = 1 ;
		bmv2 = 1.0f;
		bmv3 =0 ;
		bgmPlayer.Stop();
		bgmPlayer.Volume = 1.0f;
		bgmPlayer.Dispose();
		bgmPlayer = null;
		bgmPlayer = bgm[2].CreatePlayer();
		bgmPlayer.Play();
		bgmPlayer.Loop = true;
		}
		if(scn == 1 && cnt < 300){
			box -- ;
			bos.Position = new Vector2(box,boy);
			bos.Rotation = Vector2.Rotation(0);
			// Slot 50 lies beyond the 0 to 49 range the loops scan, so this entry sits apart at
			// the player's position.
			if(eni[50] == 0){
			enz[50]=-1;
			enx[50]=x;
			eny[50]=y;
			eni[50]=82 ;
			soundPlayer[6].Play();
			}
		}else if(scn == 3 && boz > 0 && eni[50] == 0){
			enz[50]=-1;
			enx[50]=x;
			eny[50]=y;
			eni[50]=83 ;
		}else if(scn == 3 && boz <= 0){
			scn = 4 ;
			cnt = 0 ;
			bgmPlayer.Stop();
			bgmPlayer.Dispose();
		}else if(scn == 4){
			bos.TileIndex1D = 10 ;
			bos.Position = new Vector2(box+cnt,boy);
			bos.Color = new Vector4(1.0f, 1.0f, 1.0f, 0.75f);
			if(box+cnt > 1100){
			scn = 5 ;
			cnt = 0 ;
			boz = 1.0f;
			bmv3 = 0 ;
			bos.TileIndex1D = 0 ;
			bos.Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			}
		}else if(scn == 5 && cnt < 200 && cnt%4 == 0){
		int slot=cnt/4 ;
		eni[slot] = r.Next(7)+45;
		eny[slot] = 0;
		enz[slot] = -1;
		enx[slot] = r.Next(500,900) ;
		soundPlayer[1].Play() ;
		}else if(scn == 5 && cnt == 500 && mrmd[3] < 2){
		op = 42;
		scn = 0;
		}else if(scn == 5 && cnt == 507){
		scn = 0;
		cnt = 0 ;
		op = 36 ;
		}
		// The boss frame steps by bmv when t is 0, and bmv reverses at 9 and 0, so the frames
		// ping-pong.
		if(t==0 && scn == 3){
		bos.TileIndex1D += bmv ;
		}
		if(bos.TileIndex1D == 9){
		bmv = -1 ;
		}else if(bos.TileIndex1D == 0){
		bmv = 1 ;
		}else if(scn > 9 && bos.TileIndex1D > 0){
		bos.TileIndex1D-=1 ;
		}
		if(scn == 3 && boz > 0){
		ste[5].TileIndex1D = 43 ;
		ste[9].TileIndex1D = 44 ;
		// The bar's width follows boz during the fight.
		ste[9].Scale = new Vector2(boz,1) ;
		}else{
		ste[5].TileIndex1D = 0 ;
		ste[9].TileIndex1D = 0 ;
		ste[9].Scale = new Vector2(1,1) ;
		}
		if(scn > 10 && t3 == 0){
		end2();
		}
			}
	}
}
