/*
 * Shows the menu panel for a requested state by activating one of MainMenu, LevelMenu and
 * ResultMenu and deactivating the other two, or deactivating all three for either game state.
 * Every case calls SetActive on all three fields, so each must be assigned before setState runs.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
		public GameObject MainMenu;
		public GameObject LevelMenu;
		public GameObject ResultMenu;

		public enum Menues
		{
				StartMenu,
				LevelMenu,
				ResultMenu,
				NormalGame,
				RushGame

		}


		public MenuController ()
		{

		}

		// Use this for initialization
		void Start ()
		{

	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void setState (Menues stateName)
		{
				
				switch (stateName)
				{
						
				case Menues.StartMenu:
					MainMenu.SetActive (true);
					LevelMenu.SetActive (false);
					ResultMenu.SetActive (false);
					break;
				case Menues.LevelMenu:
					MainMenu.SetActive (false);
					LevelMenu.SetActive (true);
					ResultMenu.SetActive (false);
					break;
				case Menues.ResultMenu:
					MainMenu.SetActive (false);
					LevelMenu.SetActive (false);
					ResultMenu.SetActive (true);
					break;
				// Both game modes share this branch, so the mode chosen does not change which
				// panels are shown.
				case Menues.NormalGame:
				case Menues.RushGame:
					MainMenu.SetActive (false);
					LevelMenu.SetActive (false);
					ResultMenu.SetActive (false);
					break;

						
				}

		}



}
