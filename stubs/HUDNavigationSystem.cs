// Stands in for the HUD Navigation System asset (Sickscore Games): it keeps the player's camera
// and transform it is given and draws no markers.
using UnityEngine;

namespace SickscoreGames.HUDNavigationSystem
{
    public class HUDNavigationSystem : MonoBehaviour
    {
        public Camera PlayerCamera;
        public Transform PlayerController;
    }
}
