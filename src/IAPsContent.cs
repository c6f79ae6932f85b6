/*
 * Which screen opened the purchase selection popup, and the items for sale, plus None.
 */
using UnityEngine;

public enum IAPSelectPopupScreen 
{
	MainMenu,
	GameScreen
}

public enum IAPs 
{
	BigSolutionsPack,
	SmallSolutionsPack,
	None
}
