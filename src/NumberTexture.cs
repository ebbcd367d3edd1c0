/*
 * Cuts a strip of ten digit images into separate textures and draws integers with them through
 * GUI. init must run first, because showNumber indexes the list by digit value. showNumber is
 * right-aligned: the last digit goes at (x, y) and each earlier digit one width further left.
 */
using System.Collections.Generic;
using UnityEngine;

public class NumberTexture{
	
	protected List<Texture2D> numberTextureList = new List<Texture2D>();
	
	protected Rect rect = new Rect();
	
	public virtual void init(Texture2D _tx, int xspace, int width, int height,float sx,float sy){
		for (int i = 0; i < 10; i++)
		{
			// Digit i is read from x = i × xspace at the bottom row. For example, with xspace 20,
			// digit 3 starts at x 60.
			Color[] digitPixels = _tx.GetPixels(i * xspace, 0, width, height, 0);
			Texture2D digitTexture = new Texture2D(width,height);
			digitTexture.SetPixels(0,0,width,height,digitPixels);
			digitTexture.Apply();
			numberTextureList.Add(digitTexture);
		}
		// The drawn size is the source size scaled; for example, 20 × 30 at sx 1.5, sy 2 draws 30
		// × 60.
		rect.width = width * sx;
		rect.height = height * sy;
	}
	
	
	public virtual void showNumber(int data, float x, float y){
		
		string S = string.Format("{0:D}", data);
		
		rect.x = x;
		rect.y = y;
		
		for (int i = S.Length-1; i >= 0; i--)
		{
			char letter = S[i];
			int num = letter - '0';
			
			GUI.DrawTexture(rect, numberTextureList[num]);
			
			rect.x -= rect.width;
		}
	}
	
}
