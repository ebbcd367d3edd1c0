/*
 * Draws an integer's digits left to right, starting at (x, y) and moving right one scaled digit
 * width at a time.
 */
using UnityEngine;

public class LeftNumberTexture:NumberTexture{
	
	public override void showNumber (int data,float x,float y)
	{
		string S = string.Format("{0:D}", data);
		
		rect.x = x;
		rect.y = y;
		for (int i = 0; i < S.Length; i++)
		{
			char letter = S[i];
			int num = letter - '0';
			
			GUI.DrawTexture(rect, numberTextureList[num]);
			rect.x += rect.width;
		}
	}
	
}
