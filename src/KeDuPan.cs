/*
 * Cuts three width-by-height tiles from one strip, one every xspace pixels, and draws one of them
 * by index, so showNumber accepts only 0 to 2. The drawn size is scaled by sx and sy.
 */
using UnityEngine;

public class keDuPan : NumberTexture {
	
	public override void init (Texture2D _tx, int xspace,int width, int height, float sx, float sy)
	{
		//将多个图片合并并切割成单个数字图片并储存
		for (int i=0; i<3; i++) {
			Color[] c= _tx.GetPixels (i*xspace, 0, width, height, 0);
			Texture2D tx = new Texture2D (width, height);
			tx.SetPixels (0,0, width, height, c);
			tx.Apply ();
			numberTextureList.Add (tx);
		}
		rect.width = width*sx;
		rect.height = height*sy;
	}
	public override void showNumber (int data, float x, float y)
	{
		rect.x = x;
		rect.y = y;
		GUI.DrawTexture (rect, numberTextureList[data]);
	}
	
	
}
