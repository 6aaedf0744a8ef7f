using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
	// The GamePlay scene's own behaviour, which LevelComplete finds to stop its "WaitForGameOver".
	public class GamePlay : MonoBehaviour {
	}
}
