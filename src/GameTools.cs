/*
 * Draws the same texture once per character of a number's decimal text, in one row at y 0,
 * stepping right by space pixels.
 */
using UnityEngine;

public  class GameTools {
	static Rect rect = new Rect();

	public static void showNumber(Texture texture, int number, float space,float width){
		rect.y = 0f;
		rect.width = width;
		rect.height = texture.height;
		
		string S = string.Format("{0:d}", number);
		for (int i = 0; i < S.Length; i++)
		{
			rect.x = i * space;
			
			GUI.DrawTexture(rect, texture, ScaleMode.ScaleToFit);
		}
	}
	
}
