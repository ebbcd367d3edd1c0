/*
 * Works like the diamond display but uses the passed-car digit texture, read once from _GameGUI
 * and shared by all instances. For example, on a 1080-pixel screen maxY is 540, so a number that
 * starts at y 800 reports false once its y drops below 540.
 */
using UnityEngine;

public class ShowPassedCarScore : ShowNumber 
{
	private static NumberTexture _numberTexture;
	private int _showNumber;
	private float _posX;
	private float _posY;
	//Move up max height
	private float maxY;
	
	public ShowPassedCarScore ()
	{
		
	}
	
	public ShowPassedCarScore (int showNumber,float x,float y)
	{
		if(_numberTexture==null)
		{
			GameGUI guiScript = GameObject.Find("_GameGUI").GetComponent<GameGUI>();
			_numberTexture = guiScript.passedCarGetScoreNumber;
		}
		_showNumber = showNumber;
		_posX = x;
		_posY = y;
		maxY = Screen.height*0.5f;
	}
	
	public override bool doGui ()
	{
		_numberTexture.showNumber(_showNumber,_posX,_posY);
		_posY -= GameData.moveYPerSecond*Time.deltaTime;
		//When the max height is reached return false
		if(maxY>_posY)
		{
			return false;
		}
		return  true;
	}
}
