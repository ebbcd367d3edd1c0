/*
 * Shows one floating diamond count. Each doGui draws it, moves it up by GameData.moveYPerSecond
 * per second, and returns false once it passes half the screen height, since GUI y shrinks upward.
 * The digit texture is read once from _GameGUI and shared by all instances.
 */
using UnityEngine;

public class ShowGetDiamonds : ShowNumber
{
	private static NumberTexture _numberTexture;
	private int _showNumber;
	private float _posX;
	private float _posY;
	//Move up max height
	private float maxY;
	
	
	public ShowGetDiamonds (int showNumber,float x,float y)
	{
		if(_numberTexture==null)
		{
			GameGUI guiScript = GameObject.Find("_GameGUI").GetComponent<GameGUI>();
			_numberTexture = guiScript.number;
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
