/// <summary>
/// Integer codes for the game's phases: stopped, running, paused, over, success and shopping.
/// </summary>
public class GameState {
	public const int GAMEONSTOP			=  0;
	public const int GAMEISRUNNING		=  1;
	public const int GAMEONPAUSE		=  2;
	public const int GAMEISOVER			=  3;
	public const int GAMEISSUCCESS		=  4;
	public const int GAMEISSHOPPING		=  5;
}
