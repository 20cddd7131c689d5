using UnityEngine;

public class MenuController : MonoBehaviour
{
		public GameObject MainMenu;
		public GameObject LevelMenu;
		public GameObject ResultMenu;

		/// <summary>
		/// Covers the three screens (start, level, result) and the two game modes. setState takes
		/// one of these values.
		/// </summary>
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
						
				case Menues.LevelMenu:
					break;

						
				}

		}



}
