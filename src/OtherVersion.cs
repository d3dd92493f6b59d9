/*
 * Names alternative versions; values count up from zero.
 */
using UnityEngine;

public enum OtherVersion
{
  	/// <summary>
  	/// Being zero, normal is the default value.
  	/// </summary>
  	normal,
	wildtangent,
	kidzplace,
	WindowsRT,
	w7partner,
	yahooGamesNet,
	WhiteBoard,
	Windows7,
};
