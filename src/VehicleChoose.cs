/*
 * Places the bike at the spawn point when the scene loads, if the static choice asks for it; the
 * Bike button sets that choice and reloads the current level so Awake runs again.
 */
using UnityEngine;

public class VehicleChoose : MonoBehaviour {

        /// <summary>
        /// Static, so the value survives the level reload that the button triggers.
        /// </summary>
        public static string VehicleToShow = "ShowBike";
        public GameObject  Bike;
        public GameObject spawnPoint;
        
        
        void Awake() {
		if (VehicleToShow == "ShowBike") {
                        ShowBike();
                        
                }
               
        }
    void OnGUI(){
     Rect rect = new Rect(10, Screen.height - 50, 110, 40);
        float buttonWidth = 130;
        
        // Moves the button from x = 10 to x = 140, near the screen's bottom edge.
        rect.x += buttonWidth;
        if (GUI.Button(rect,"Bike")) {      
       VehicleToShow = "ShowBike";
        Application.LoadLevel(Application.loadedLevelName);
        }

  }
        public void disableAll() {
                
               
                Bike.SetActive(false);
                
                
        }


        void ShowBike() {
                disableAll();
                Bike.SetActive(true);
                Bike.transform.position = spawnPoint.transform.position; 

        }





}
