/*
 * Shows the player's health as a row of red digits, with one Numbers entity for each decimal place
 * from units up to hundreds of trillions. Added creates all fifteen place entities in the scene,
 * each 20 pixels left of the one before, so the units digit sits rightmost. Update redraws only
 * when Global.PlayerHealth differs from the last value shown. The length of its decimal string
 * picks one of the fifteen place methods, which sets a flag and a string index for every place.
 * The display block then copies one character into each enabled slot, blanks the rest, and
 * remembers the new value.
 */
using Otter;


using TiledSharp;

namespace Zilch.UI
{
    /// <summary>
    /// Keeps three parallel sets for each of the fifteen places: a Numbers slot, an is flag and a
    /// start index. A flag and its index are only read in Update, right after a place method has
    /// set them.
    /// </summary>
    class Health : Entity {

		#region variables

		// display holders

		public Numbers place_units, place_tens, place_hundreds, place_thousands, place_tenThousands, place_hunThousands, place_millions, place_tenMillions, place_hunMillions, place_billions, place_tenBillions, place_hunBillions, place_trillions, place_tenTrillions, place_hunTrillions;

		// bool and int holders

		public long holdingNumber = 0;

		/// <summary>
		/// Length of Global.PlayerHealth as text at the last change. A length from 1 to 15 chooses
		/// a place method. Any other length runs none, so the flags and start indices from the
		/// previous change are reused.
		/// </summary>
		public int size = 0;

		/// <summary>
		/// Place flags: true means that place's slot receives a digit, false means its text is set
		/// to an empty string. Every place method assigns all fifteen flags, so after a matching
		/// size only the lowest size flags are true.
		/// </summary>
		public bool isUnit = false;
		public bool isTens = false;
		public bool isHundreds = false;
		public bool isThousands = false;
		public bool isTenThousands = false;
		public bool isHunThousands = false;
		public bool isMillions = false;
		public bool isTenMillions = false;
		public bool isHunMillions = false;
		public bool isBillions = false;
		public bool isTenBillions = false;
		public bool isHunBillions = false;
		public bool isTrillions = false;
		public bool isTenTrillions = false;
		public bool isHunTrillions = false;

		// generic beginning variables used for placing number sequences into existing 'number homes'

		private int unitsStart = 0;

		/// <summary>
		/// Like unitsStart above, each start field is the index of that place's character in
		/// Global.PlayerHealth.ToString(), counted from the left. It equals size minus one minus
		/// the place's power of ten. For example, with size 4 the thousands index is 0 and the
		/// units index is 3.
		/// </summary>
		private int tensStart = 0;

		private int hunStart = 0;

		private int thouStart = 0;

		private int tenThouStart = 0;

		private int hunThouStart = 0;

		private int millStart = 0;

		private int tenMillStart = 0;

		private int hunMillStart = 0;

		private int billStart = 0;

		private int tenBillStart = 0;

		private int hunBillStart = 0;

		private int trillStart = 0;

		private int tenTrillStart = 0;

		private int hunTrillStart = 0;

		/// <summary>
		/// Horizontal offset of the leftmost, hundred-trillions slot; the constructor overwrites
		/// this default and Added lays out every slot relative to it.
		/// </summary>
		private int startingPositionX = 16;

		/// <summary>
		/// Shared vertical offset; all fifteen slots are created on this same row.
		/// </summary>
		private int startingPositionY = 2;

		#endregion

		#region constructor

		/// <summary>
		/// Only stores the offsets. The place_ fields stay null until Added creates the slots, so
		/// Update must not run before Added.
		/// </summary>
		public Health(int spx, int spy) 
		{
			startingPositionX = spx;
			startingPositionY = spy;
		}

		#endregion

		#region methods

		/// <summary>
		/// Calls base.Added first, then adds the fifteen slots to Global.GAME.Scene. Units goes at
		/// startingPositionX+270 and each higher place 20 pixels further left, down to hunTrillions
		/// at startingPositionX itself.
		/// </summary>
		public override void Added() 
		{
			base.Added();

			// number setup

			Global.GAME.Scene.Add(place_units = new Numbers(startingPositionX+270, startingPositionY, "0", Color.Red, 3.5f, -100, 0));
			// Units (above) and tens begin with "0" text, every higher place with a space. That
			// text stays until Update first sees a health value different from holdingNumber.
			Global.GAME.Scene.Add(place_tens = new Numbers(startingPositionX+250, startingPositionY, "0", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_hundreds = new Numbers(startingPositionX+230, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_thousands = new Numbers(startingPositionX+210, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_tenThousands = new Numbers(startingPositionX+190, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_hunThousands = new Numbers(startingPositionX+170, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_millions = new Numbers(startingPositionX+150, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_tenMillions = new Numbers(startingPositionX+130, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_hunMillions = new Numbers(startingPositionX+110, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_billions = new Numbers(startingPositionX+90, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_tenBillions = new Numbers(startingPositionX+70, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_hunBillions = new Numbers(startingPositionX+50, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_trillions = new Numbers(startingPositionX+30, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_tenTrillions = new Numbers(startingPositionX+10, startingPositionY, " ", Color.Red, 3.5f, -100, 0));
			Global.GAME.Scene.Add(place_hunTrillions = new Numbers(startingPositionX, startingPositionY, " ", Color.Red, 3.5f, -100, 0));

		}

		public override void Update()
		{
			base.Update();

			// Keeps this entity's own position at a fixed offset from the camera; the slot
			// entities are separate scene entities and are not moved by this method.
			X = Scene.CameraX + startingPositionX;
			Y = Scene.CameraY + startingPositionY;

			// holdingNumber starts at 0, so if health is 0 on the first Update nothing is redrawn
			// and the slots keep their starting text. Otherwise the whole redraw happens only on a
			// change, not every frame.
			if(holdingNumber != Global.PlayerHealth) 
			{

				// Digit count of the decimal string. A negative value also counts its minus sign,
				// so -5 gives size 2 and the tens slot receives the '-' character.
				size = Global.PlayerHealth.ToString().Length;

				#region size finder

				// At most one of these tests matches. They must run before the display block,
				// because that block only reads the flags and start indices these methods set.
				if(size == 1)
					Units();

				if(size == 2)
					Tens();

				if(size == 3)
					Hundreds();

				if(size == 4)
					Thousands();

				if(size == 5)
					TenThousands();

				if(size == 6)
					HunThousands();

				if(size == 7)
					Millions();

				if(size == 8)
					TenMillions();

				if(size == 9)
					HunMillions();

				if(size == 10)
					Billions();

				if(size == 11)
					TenBillions();

				if(size == 12)
					HunBillions();

				if(size == 13) 
					Trillions();

				if(size == 14)
					TenTrillions();

				if(size == 15)
					HunTrillions();


				#endregion


				// number display total function

				#region number display

				if(isUnit)
					place_units.c = Global.PlayerHealth.ToString().Substring(unitsStart, 1);
				else
					place_units.c = "";

				// Worked example: health 347 gives size 3, and Hundreds sets unitsStart 2,
				// tensStart 1, hunStart 0. So units shows '7' (above), tens '4', hundreds '3', and
				// every slot from thousands up becomes an empty string.
				if(isTens)
					place_tens.c = Global.PlayerHealth.ToString().Substring(tensStart, 1);
				else
					place_tens.c = "";

				if(isHundreds)
					place_hundreds.c = Global.PlayerHealth.ToString().Substring(hunStart, 1);
				else
					place_hundreds.c = "";

				if(isThousands)
					place_thousands.c = Global.PlayerHealth.ToString().Substring(thouStart, 1);
				else
					place_thousands.c = "";

				if(isTenThousands)
					place_tenThousands.c = Global.PlayerHealth.ToString().Substring(tenThouStart, 1);
				else
					place_tenThousands.c = "";

				if(isHunThousands)
					place_hunThousands.c = Global.PlayerHealth.ToString().Substring(hunThouStart, 1);
				else
					place_hunThousands.c = "";

				if(isMillions)
					place_millions.c = Global.PlayerHealth.ToString().Substring(millStart, 1);
				else
					place_millions.c = "";

				if(isTenMillions)
					place_tenMillions.c = Global.PlayerHealth.ToString().Substring(tenMillStart, 1);
				else
					place_tenMillions.c = "";

				if(isHunMillions)
					place_hunMillions.c = Global.PlayerHealth.ToString().Substring(hunMillStart, 1);
				else
					place_hunMillions.c = "";

				if(isBillions)
					place_billions.c = Global.PlayerHealth.ToString().Substring(billStart, 1);
				else
					place_billions.c = "";

				if(isTenBillions)
					place_tenBillions.c = Global.PlayerHealth.ToString().Substring(tenBillStart, 1);
				else
					place_tenBillions.c = "";

				if(isHunBillions)
					place_hunBillions.c = Global.PlayerHealth.ToString().Substring(hunBillStart, 1);
				else
					place_hunBillions.c = "";

				if(isTrillions)
					place_trillions.c = Global.PlayerHealth.ToString().Substring(trillStart, 1);
				else
					place_trillions.c = "";

				if(isTenTrillions)
					place_tenTrillions.c = Global.PlayerHealth.ToString().Substring(tenTrillStart, 1);
				else
					place_tenTrillions.c = "";

				// The highest place reads index 0, the first character, and only does so when size
				// is 15.
				if(isHunTrillions)
					place_hunTrillions.c = Global.PlayerHealth.ToString().Substring(hunTrillStart, 1);
				else
					place_hunTrillions.c = "";

				#endregion



				// Stored after drawing so later frames skip the redraw until health changes again.
				holdingNumber = Global.PlayerHealth;
			
			}
				

		}

		/// <summary>
		/// Each place method follows one pattern. For size n it enables the lowest n places, gives
		/// the place worth ten to the power k the start index n-1-k, and disables every higher
		/// place. Here n is 1, so the only digit is at index 0.
		/// </summary>
		public void Units() 
		{

			isUnit = true;
			unitsStart = 0;

			isTens = false;

			isHundreds = false;
		
			isThousands = false;

			isTenThousands = false;

			isHunThousands = false;

			isMillions = false;

			isTenMillions = false;

			isHunMillions = false;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;

		}

		/// <summary>
		/// Two digits: tens reads index 0 and units reads index 1.
		/// </summary>
		public void Tens() 
		{

			isUnit = true;
			unitsStart = 1;

			isTens = true;
			tensStart = 0;

			// Resetting the higher flags blanks slots left on by a longer previous value. For
			// example, when health drops from 100 to 99, the hundreds slot is set to an empty
			// string instead of keeping '1'.
			isHundreds = false;

			isThousands = false;

			isTenThousands = false;

			isHunThousands = false;

			isMillions = false;

			isTenMillions = false;

			isHunMillions = false;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Three digits, as in "347": hundreds reads 0, tens 1, units 2.
		/// </summary>
		public void Hundreds() 
		{

			isUnit = true;
			unitsStart = 2;

			isTens = true;
			tensStart = 1;

			isHundreds = true;
			hunStart = 0;

			isThousands = false;

			isTenThousands = false;

			isHunThousands = false;

			isMillions = false;

			isTenMillions = false;

			isHunMillions = false;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Four digits: thousands reads index 0 and units reads index 3, the last character.
		/// </summary>
		public void Thousands() 
		{

			isUnit = true;
			unitsStart = 3;

			isTens = true;
			tensStart = 2;

			isHundreds = true;
			hunStart = 1;

			isThousands = true;
			thouStart = 0;

			isTenThousands = false;

			isHunThousands = false;

			isMillions = false;

			isTenMillions = false;

			isHunMillions = false;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Five digits: the ten-thousands slot takes the first character and units the fifth, at
		/// index 4.
		/// </summary>
		public void TenThousands() 
		{

			isUnit = true;
			unitsStart = 4;

			isTens = true;
			tensStart = 3;

			isHundreds = true;
			hunStart = 2;

			isThousands = true;
			thouStart = 1;

			isTenThousands = true;
			tenThouStart = 0;

			isHunThousands = false;

			isMillions = false;

			isTenMillions = false;

			isHunMillions = false;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Six digits: indices run from 5 for units down to 0 for hundred-thousands.
		/// </summary>
		public void HunThousands() 
		{

			isUnit = true;
			unitsStart = 5;

			isTens = true;
			tensStart = 4;

			isHundreds = true;
			hunStart = 3;

			isThousands = true;
			thouStart = 2;

			isTenThousands = true;
			tenThouStart = 1;

			isHunThousands = true;
			hunThouStart = 0;

			isMillions = false;

			isTenMillions = false;

			isHunMillions = false;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Seven digits: millions reads index 0, and every place above millions is disabled.
		/// </summary>
		public void Millions() 
		{

			isUnit = true;
			unitsStart = 6;

			isTens = true;
			tensStart = 5;

			isHundreds = true;
			hunStart = 4;

			isThousands = true;
			thouStart = 3;

			isTenThousands = true;
			tenThouStart = 2;

			isHunThousands = true;
			hunThouStart = 1;

			isMillions = true;
			millStart = 0;

			isTenMillions = false;

			isHunMillions = false;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Eight digits: units reads index 7 and ten-millions reads index 0.
		/// </summary>
		public void TenMillions() 
		{

			isUnit = true;
			unitsStart = 7;

			isTens = true;
			tensStart = 6;

			isHundreds = true;
			hunStart = 5;

			isThousands = true;
			thouStart = 4;

			isTenThousands = true;
			tenThouStart = 3;

			isHunThousands = true;
			hunThouStart = 2;

			isMillions = true;
			millStart = 1;

			isTenMillions = true;
			tenMillStart = 0;

			isHunMillions = false;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Nine digits: indices 8 down to 0 across units through hundred-millions.
		/// </summary>
		public void HunMillions() 
		{

			isUnit = true;
			unitsStart = 8;

			isTens = true;
			tensStart = 7;

			isHundreds = true;
			hunStart = 6;

			isThousands = true;
			thouStart = 5;

			isTenThousands = true;
			tenThouStart = 4;

			isHunThousands = true;
			hunThouStart = 3;

			isMillions = true;
			millStart = 2;

			isTenMillions = true;
			tenMillStart = 1;

			isHunMillions = true;
			hunMillStart = 0;

			isBillions = false;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Ten digits: billions reads index 0 and units reads index 9.
		/// </summary>
		public void Billions() 
		{

			isUnit = true;
			unitsStart = 9;

			isTens = true;
			tensStart = 8;

			isHundreds = true;
			hunStart = 7;

			isThousands = true;
			thouStart = 6;

			isTenThousands = true;
			tenThouStart = 5;

			isHunThousands = true;
			hunThouStart = 4;

			isMillions = true;
			millStart = 3;

			isTenMillions = true;
			tenMillStart = 2;

			isHunMillions = true;
			hunMillStart = 1;

			isBillions = true;
			billStart = 0;

			isTenBillions = false;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Eleven digits: ten-billions takes the first character, leaving the three highest places
		/// blank.
		/// </summary>
		public void TenBillions() 
		{

			isUnit = true;
			unitsStart = 10;

			isTens = true;
			tensStart = 9;

			isHundreds = true;
			hunStart = 8;

			isThousands = true;
			thouStart = 7;

			isTenThousands = true;
			tenThouStart = 6;

			isHunThousands = true;
			hunThouStart = 5;

			isMillions = true;
			millStart = 4;

			isTenMillions = true;
			tenMillStart = 3;

			isHunMillions = true;
			hunMillStart = 2;

			isBillions = true;
			billStart = 1;

			isTenBillions = true;
			tenBillStart = 0;

			isHunBillions = false;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;

		}

		/// <summary>
		/// Twelve digits: indices 11 down to 0, with only trillions and above disabled.
		/// </summary>
		public void HunBillions() 
		{

			isUnit = true;
			unitsStart = 11;

			isTens = true;
			tensStart = 10;

			isHundreds = true;
			hunStart = 9;

			isThousands = true;
			thouStart = 8;

			isTenThousands = true;
			tenThouStart = 7;

			isHunThousands = true;
			hunThouStart = 6;

			isMillions = true;
			millStart = 5;

			isTenMillions = true;
			tenMillStart = 4;

			isHunMillions = true;
			hunMillStart = 3;

			isBillions = true;
			billStart = 2;

			isTenBillions = true;
			tenBillStart = 1;

			isHunBillions = true;
			hunBillStart = 0;

			isTrillions = false;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Thirteen digits: trillions reads index 0, and the two places above it are disabled.
		/// </summary>
		public void Trillions()
		{

			isUnit = true;
			unitsStart = 12;

			isTens = true;
			tensStart = 11;

			isHundreds = true;
			hunStart = 10;

			isThousands = true;
			thouStart = 9;

			isTenThousands = true;
			tenThouStart = 8;

			isHunThousands = true;
			hunThouStart = 7;

			isMillions = true;
			millStart = 6;

			isTenMillions = true;
			tenMillStart = 5;

			isHunMillions = true;
			hunMillStart = 4;

			isBillions = true;
			billStart = 3;

			isTenBillions = true;
			tenBillStart = 2;

			isHunBillions = true;
			hunBillStart = 1;

			isTrillions = true;
			trillStart = 0;

			isTenTrillions = false;

			isHunTrillions = false;
		}

		/// <summary>
		/// Fourteen digits: units reads index 13, and only hundred-trillions stays blank.
		/// </summary>
		public void TenTrillions()
		{

			isUnit = true;
			unitsStart = 13;

			isTens = true;
			tensStart = 12;

			isHundreds = true;
			hunStart = 11;

			isThousands = true;
			thouStart = 10;

			isTenThousands = true;
			tenThouStart = 9;

			isHunThousands = true;
			hunThouStart = 8;

			isMillions = true;
			millStart = 7;

			isTenMillions = true;
			tenMillStart = 6;

			isHunMillions = true;
			hunMillStart = 5;

			isBillions = true;
			billStart = 4;

			isTenBillions = true;
			tenBillStart = 3;

			isHunBillions = true;
			hunBillStart = 2;

			isTrillions = true;
			trillStart = 1;

			isTenTrillions = true;
			tenTrillStart = 0;

			isHunTrillions = false;
		}

		/// <summary>
		/// Fifteen digits is the widest value these methods cover. Every flag is on, and the
		/// hundred-trillions slot, placed at startingPositionX, reads index 0.
		/// </summary>
		public void HunTrillions()
		{

			isUnit = true;
			unitsStart = 14;

			isTens = true;
			tensStart = 13;

			isHundreds = true;
			hunStart = 12;

			isThousands = true;
			thouStart = 11;

			isTenThousands = true;
			tenThouStart = 10;

			isHunThousands = true;
			hunThouStart = 9;

			isMillions = true;
			millStart = 8;

			isTenMillions = true;
			tenMillStart = 7;

			isHunMillions = true;
			hunMillStart = 6;

			isBillions = true;
			billStart = 5;

			isTenBillions = true;
			tenBillStart = 4;

			isHunBillions = true;
			hunBillStart = 3;

			isTrillions = true;
			trillStart = 2;

			isTenTrillions = true;
			tenTrillStart = 1;

			isHunTrillions = true;
			hunTrillStart = 0;
		}
		#endregion
	}
}
