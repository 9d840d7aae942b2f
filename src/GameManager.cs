/*
 * Holds game-wide counters, flags and egg data in one lazily created shared instance that scenes
 * read and write.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager
	{
		private GameManager ()
		{
		}

		private static GameManager instance;
		public static GameManager Instance {
			get {
				// Created on first access, and the private constructor keeps this the only
				// instance.
				if (instance == null)
					instance = new GameManager ();
				return instance;
			}
		}

		/// <summary>
		/// Where a dragged object started; Drag restores objects to it on release.
		/// </summary>
		public Vector3 is_old_position;
		public int henCounter;
		public bool half;
		public bool full;
		public int henFly;
		public int henspacount;
		public int trayEggs;
		public int Henback;
		public bool flyBack;
		public int shampocount;
		public int Soapcount;
		public int EggNumber;
		public int dirtcount;
		public int WaterCount;
		public int spray;
		public bool HatDone;
		public bool chainDone;
		public bool glassdone;
		public int chicks;
		public int dotsCount;
		public Sprite colorChick_sprite;
		public int LineMove;
		public int chickInTokri;
		public int henFeeded;
		public int henNumber = 2;
		public int insect;

		public int dropstart = 1;

		public string[] EggName = new string[11];
		public string[] textureName = new string [11];
		public Sprite[] EggSprite = new Sprite [11];

		public void setEggName(){

		// Fills all 11 name and texture slots with fixed values and leaves EggSprite as it is.
		for (int i = 0; i < EggName.Length; i++) {
			EggName [i] = "5";
			textureName [i] = "4";
		}

		}
	}
