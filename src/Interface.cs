/// <summary>
/// Shared callback delegates taking zero to three arguments, plus enums for game screens and for
/// whether a message needs a listener.
/// </summary>
public delegate void Callback();

public delegate void Callback<T>(T arg1);

public delegate void Callback<T,U>(T arg1,U arg2);

public delegate void Callback<T,U,V>(T arg1,U arg2,V arg3);

public enum GAMESTATE
{
	GameMenu,
		GamePlay,
		GamePause,
		GameOver,
		GameShop,
	GameBuy,
	GameShopDiamonds,
	GameSelectMoto
}

public enum MessengerMode
{ 
    DONT_REQUIRE_LISTENER, 
    REQUIRE_LISTENER, 
}
