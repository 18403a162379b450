/*
 * Keeps game progress and purchase state in one object that survives scene loads. Level progress,
 * best times and star counts live in PlayerPrefs under keys built from level numbers, and access
 * to each area depends on the ItemObj purchases in m_itemsPurchases. Start copies the items
 * flagged m_mustHash into m_hashObjects. StoreHash saves an MD5 of their purchase flags plus a
 * checksum string, the device id and a random number, and CheckHash recomputes it. A missing or
 * mismatched value refunds every hashed item and, on a known install, quits.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class ConstantObj : MonoBehaviour 
{
	/// <summary>
	/// Player Preference Settings
	/// </summary>
	public bool m_clearPlayerPrefs = false;
	
	/// <summary>
	/// Remove blockers in starGates
	/// </summary>
	public bool m_removeBlockers = false; 
	
	/// <summary>
	/// Each entry is expected to carry an ItemObj. The array order fixes both the index used by
	/// CheckIfItemIsPurchased and the order of values in the hash string.
	/// </summary>
	public GameObject[] m_itemsPurchases;
	
	private int m_levelNum;
	
	private bool m_isConnectedToInternet = false;
	
	public int m_numOfLevels = 21;
	
	/// <summary>
	/// Number of stars to remove blocker
	/// </summary>
	public int m_numOfStarsToRemoveBlocker = 18;
	
	public bool m_showDebug = false;
	public bool m_cheatsOn = true;
	
	// current active level
	private int m_currentLevel = 1;
	
	/// <summary>
	/// PlayerPrefs key for the encoded hash; m_randNumStr is the key for the random number mixed
	/// into it.
	/// </summary>
	private string m_playerPrefsStr = "fps";
	private string m_hash = string.Empty;
	private string m_hashDecoded = string.Empty;
	private string m_checkSum = "CHECKSUM_PLACEHOLDER";
	private string m_randNumStr = "fpsr";
	/// <summary>
	/// Cleared in Awake when the m_restoreID key already exists. It decides whether a reset only
	/// starts fresh or also marks the copy and quits.
	/// </summary>
	private bool m_newInstall = true;
	
	private bool m_supportInitalRelease = false;
	
	private int m_randomNum;
	
	/// <summary>
	/// Fixed at 30 slots. Unused slots stay null, and each one still adds "False" to the hash
	/// string.
	/// </summary>
	GameObject [] m_hashObjects = new GameObject[30];
	private int m_hashObjectsUsed = 0;
	
	private bool m_closeApp = false;
	private float m_closeAppTimer = 0.0f;
	private float m_closeAppTimerMax = 0.25f;
	
	private string m_restoreID = "NewInstallS";
	
	private bool m_badCopyDisplay = false;
	
	private bool m_escapeBtnPressed = false;
	
	public void SetLevel(int a_levelNum)
	{
		m_levelNum = a_levelNum;
	}
	
	public int GetLevel()
	{
		return m_levelNum;
	}
	
	public bool IsConnectedToInternet()
	{
		return m_isConnectedToInternet;
	}
	
	// << Item Purchase Code >>
	// check if item purchased
	public bool CheckIfItemIsPurchased(int a_itemIndex)
	{		
		if(m_itemsPurchases.Length > a_itemIndex)
		{			
			return m_itemsPurchases[a_itemIndex].GetComponent<ItemObj>().m_isPurchased;
		}
		
		return false;
	}
	
	// actually purchases an item
	public void ItemPurchase(int a_itemIndex)
	{
		if(m_itemsPurchases.Length > a_itemIndex)
		{
			m_itemsPurchases[a_itemIndex].GetComponent<ItemObj>().Purchase();
		}
	}
	
	/// <summary>
	/// Returns false only when a stored hash exists and, once decoded, equals one recomputed from
	/// the current state. A first run with no stored hash also returns true, which CheckHash turns
	/// into a fresh install.
	/// </summary>
	public bool HasPlayerPrefsBeenHacked()
	{
		string uniqueID = string.Empty;
		
		uniqueID = iPhoneSettings.uniqueIdentifier;
		
		if(PlayerPrefs.HasKey(m_playerPrefsStr))
		{
			m_hash = PlayerPrefs.GetString(m_playerPrefsStr);
			
			// Decoding strips the random padding and dashes, giving back the 32-character hex
			// digest when the stored value has the expected shape and an empty string otherwise.
			m_hashDecoded = DecodeHashStructure(m_hash);
			
			// get random number from playerPrefs
			m_randomNum = PlayerPrefs.GetInt(m_randNumStr);
			
			// create store hash str
			MD5 md5Hash = MD5.Create();
			
			string storeHash = string.Empty;
			
			// loop through all hashed items
			for(int i = 0;i < m_hashObjects.Length; i++)
			{
				GameObject go = m_hashObjects[i];
				
				if(go)
				{					
					if(go.GetComponent<ItemObj>())
					{
						// bool.ToString gives "True" or "False"; an object without an ItemObj adds
						// nothing to the string.
						storeHash += go.GetComponent<ItemObj>().m_isPurchased.ToString();
					}
				}
				else
				{					
					storeHash += "False";
				}
			}
			
			// hash of purchased items + checksum + device id + random number
			string hash = GetMd5Hash(md5Hash,storeHash + m_checkSum + uniqueID + m_randomNum);
			
			string ENCODEDhash = string.Empty;
			
			ENCODEDhash = EncodeHashStructure(hash);
			
			string DECODEDhash = DecodeHashStructure(ENCODEDhash);
			
			if(m_showDebug)
			{
				print("hashItemsStr: " + storeHash + " mobileID: " + uniqueID
					+ " m_randomNum: " + m_randomNum);
				
				print("m_hash: " + m_hash);
				
				print("hash: " + hash);
				
				print("m_hashDecoded: " + m_hashDecoded);
			}
			
			if(m_hashDecoded == hash)
			{
				// unauthorised copy detection and reset
				if(PlayerPrefs.HasKey("badcopy"))
				{
					m_badCopyDisplay = true;
					PlayerPrefs.DeleteKey("badcopy");
				}
				
				if(m_showDebug)
				{
					print("PASSED");
				}
				
				return false;	
			}
			else
			{
				if(m_showDebug)
				{
					print("FAILED");
				}
			}
			
			return true;
		}
		
		// first time playing the game
		return true;
	}
	
	/// <summary>
	/// Builds the same input string as HasPlayerPrefsBeenHacked, in the same slot order, then saves
	/// the encoded digest together with the random number. Any change to the item order or to the
	/// m_mustHash flags therefore makes the next check fail.
	/// </summary>
	public void StoreHash()
	{
		string uniqueID = string.Empty;
		
		uniqueID = iPhoneSettings.uniqueIdentifier;
		
		MD5 md5Hash = MD5.Create();
		
		string storeHash = string.Empty;
		
		// loop through all hashed items
		for(int i = 0;i < m_hashObjects.Length; i++)
		{
			GameObject go = m_hashObjects[i];
			
			if(go)
			{
				if(go.GetComponent<ItemObj>())
				{
					storeHash += go.GetComponent<ItemObj>().m_isPurchased.ToString();
				}
			}
			else
			{
				storeHash += "False";
			}
		}
		
		// hash of purchased items + checksum + device id + random number
		string hash = GetMd5Hash(md5Hash,storeHash + m_checkSum + uniqueID + m_randomNum);
		
		string ENCODEDhash = string.Empty;
		
		ENCODEDhash = EncodeHashStructure(hash);
		
		if(m_showDebug)
		{
			print("hashItemsStr: " + storeHash + " mobileID: " + uniqueID
				+ " m_randomNum: " + m_randomNum);
			
			print("STORE H: " + hash);
			
			print("STORE EH: " + ENCODEDhash);
		}		
		
		PlayerPrefs.SetString(m_playerPrefsStr, ENCODEDhash);
		
		PlayerPrefs.SetInt(m_randNumStr,m_randomNum);
	}
	
	/// <summary>
	/// Splits the 32-character digest into five 6-character pieces and a final 2-character piece.
	/// Each piece is padded to 8 characters with random digits 0 to 8, since integer Random.Range
	/// excludes its upper bound, and the pieces are joined with dashes: 6 × 8 + 5 = 53 characters.
	/// Input shorter than 32 characters gives an empty string.
	/// </summary>
	string EncodeHashStructure(string a_hash)
	{
		string hashStr = a_hash;
		
		string encodedStr = string.Empty;
		
		int curI = 0;
		int splitNum = 6;
		
		int size = 6;
		
		int maxLoop = 8;
		
		for(int i = 0; i < size;i++)
		{
			if(i + 1 >= size)
			{
				splitNum = 2;
			}
			
			if(curI + splitNum > hashStr.Length)
			{
				return string.Empty;
			}
			
			string segment = hashStr.Substring(curI, splitNum);
			curI += splitNum;
			
			// build encoded str
			encodedStr += segment;
			
			for(int j = segment.Length;j < maxLoop  ; j++)
			{
				int numRand = Random.Range(0,9);
				
				encodedStr += numRand.ToString();
			}
			
			if(i + 1 < size)
			{
				encodedStr += "-";
			}
		}
		
		return encodedStr;
	}
	
	string DecodeHashStructure(string a_hash)
	{
		string hashStr = a_hash;
		
		string decodedStr = string.Empty;
		
		// decode
		int curI = 0;
		int splitNum = 6;
		
		int size = 6;
		
		for(int i = 0; i < size ; i++)
		{
			if(i + 1 >= size)
			{
				splitNum = 2;
			}
			
			if(curI + splitNum > hashStr.Length)
			{
				return string.Empty;
			}
			
			string dsegment = hashStr.Substring(curI,splitNum);
			
			// A step of splitNum + 3 skips the 2 padding digits and the dash after each
			// 6-character piece. The pieces start at 0, 9, 18, 27 and 36, and the 2-character
			// piece at 45, which rebuilds the 32-character digest.
			curI += splitNum + 3;
			
			decodedStr += dsegment;
		}
		
		return decodedStr;
	}
	
	/// <summary>
	/// A first run or a mismatch ends in ResetEverything. Only when m_supportInitalRelease is set
	/// do the listed device models get one pass, remembered by the "fpsse" key, that stores a fresh
	/// hash instead.
	/// </summary>
	public void CheckHash()
	{
		if(HasPlayerPrefsBeenHacked() == false)
		{
			if(m_showDebug)
			{
				print("No hacking ...");
			}
			
			return;	
		}
		
		if(m_supportInitalRelease)
		{
			// patch for SONY ERICSSON
			if(SystemInfo.deviceModel.Contains("Sony Ericsson"))
			{
				if(SystemInfo.deviceModel.Contains("R800") ||
				   SystemInfo.deviceModel.Contains("Z1i")||
				   SystemInfo.deviceModel.Contains("SO-01")||
				   SystemInfo.deviceModel.Contains("LT15") ||
				   SystemInfo.deviceModel.Contains("MT15"))
				{
					if(PlayerPrefs.HasKey("fpsse"))
					{
						if(m_showDebug)
						{
							print("One chance, no more for this SONY ERICSSON device!");
						}
						ResetEverything();	
					}
					else
					{
						if(m_showDebug)
						{
							print("SONY ERICSSON [original version could exist] ... letting slide!");
						}
						
						PlayerPrefs.SetInt("fpsse",1);
						PlayerPrefs.SetInt(m_restoreID, 1);
						
						if(m_showDebug)
						{
							print(">>> New install");
						}
						
						StoreHash();
					}
					
					return;
				}
			}
		}
		
		ResetEverything();		
	}
	
	/// <summary>
	/// Hashes the UTF-8 bytes and writes each byte as two lowercase hex digits, so MD5's 16 bytes
	/// give 32 characters.
	/// </summary>
	string GetMd5Hash(MD5 md5Hash, string input)
	{
 
	    // Convert the input string to a byte array and compute the hash.
	    byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
 
	    // Create a new Stringbuilder to collect the bytes
	    // and create a string.
	    StringBuilder sBuilder = new StringBuilder();
 
	    // Loop through each byte of the hashed data 
	    // and format each one as a hexadecimal string.
	    for (int i = 0; i < data.Length; i++)
	    {
	        sBuilder.Append(data[i].ToString("x2"));
	    }
 
	    // Return the hexadecimal string.
	    return sBuilder.ToString();
	}
	
	/// <summary>
	/// On a known install (m_newInstall false) with an InAppPurchases object present, it deletes
	/// that object's new-install key and arms the delayed quit. Otherwise it sets the restore key,
	/// so later runs count as known installs.
	/// </summary>
	void ResetEverything()
	{		
		GameObject gameObject = GameObject.FindWithTag("InAppPurchases");
		
		if(gameObject && !m_newInstall)
		{
			gameObject.GetComponent<InAppPurchases>().DeleteNewInstallKey();
			
			m_closeApp = true;
			
			if(m_showDebug)
			{
				print(">>> Not new install");
			}
		}
		else
		{
			PlayerPrefs.SetInt(m_restoreID,1);
			
			if(m_showDebug)
			{
				print(">>> New install");
			}
		}
			
		// refund all goods
		for(int i = 0;i < m_hashObjects.Length; i++)
		{
			GameObject go = m_hashObjects[i];
			
			if(go)
			{
				if(go.GetComponent<ItemObj>())
				{
					go.GetComponent<ItemObj>().Refund();
				}
			}
		}
					
		if(m_showDebug)
		{
			print("RESET ALL");
		}
		
		// create new hash
		StoreHash();
		
		if(!m_newInstall)
		{
			PlayerPrefs.SetInt("badcopy",1);
			// close this down
			Application.Quit();
		}
	}
	
	public void RefreshCheckInternetConnection()
	{
		if(iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaCarrierDataNetwork ||
			iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaLocalAreaNetwork)
		{
			m_isConnectedToInternet = true;	
		}
		else
		{
			m_isConnectedToInternet = false;
		}
			
		if(m_showDebug)
		{
			print("m_isConnectedToInternet: " + m_isConnectedToInternet);
		}
	}
	
	public string PlatformIs()
	{
		return "Android";
	}
	
	void Awake() 
	{
		DontDestroyOnLoad(transform.gameObject);	
		
		if(m_clearPlayerPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
		
		if(PlayerPrefs.HasKey("CurrentLevel"))
		{			
			m_currentLevel = PlayerPrefs.GetInt("CurrentLevel");			
		}
		
		// A random number from 1000 to 9998 is made only when no hash is stored yet; otherwise
		// HasPlayerPrefsBeenHacked loads the saved one.
		if(!PlayerPrefs.HasKey(m_playerPrefsStr))
		{			
			m_randomNum = Random.Range(1000,9999);
		}
		
		if(PlayerPrefs.HasKey(m_restoreID))
		{			
			if(m_showDebug)
			{
				print(">>> Found Old install");
			}
			m_newInstall = false;	
		}
		
		RefreshCheckInternetConnection();
	}
	
	void Start () 
	{
		// More items than the 30 hash slots would overflow m_hashObjects in the loop below, so the
		// app quits instead.
		if(m_hashObjects.Length < m_itemsPurchases.Length)
		{
			print("OUT OF HASH OBJECT SPOTS ... 31 to many!!!");
			
			Application.Quit();
		}
		
		// reset all
		for(int i = 0; i < m_hashObjects.Length;i++)
		{
			m_hashObjects[i] = null;
		}
		
		// itemsPurchases come from the inAppPurchases
		for(int j = 0;j < m_itemsPurchases.Length ; j++)
		{
			GameObject item = m_itemsPurchases[j];
			
			// Items flagged m_mustHash fill the slots in array order, and null items are skipped.
			if(item)
			{
				// check if item needs a hash check
				if(item.GetComponent<ItemObj>().m_mustHash)
				{
					// set item to the array
					m_hashObjects[m_hashObjectsUsed] = item;
					
					// increment array size counter
					m_hashObjectsUsed++;
				}
			}
		}
	}
	
	// CONSTRAINT CHECK
	public bool IsBlockerNeeded(int a_level)
	{
		// m_removeBlockers overrides everything else. Otherwise an unpurchased area always keeps
		// its blocker, and a purchased area loses it once enough stars have been collected.
		if(m_removeBlockers)
		{
			return false;
		}
		
		if(!GetHasPurchasedArea(a_level))
		{
			return true;
		}
		
		if(HasEnoughStarsToRemoveBlocker(a_level))
		{
			return false;
		}
		else
		{
			return true;			
		}
	}
	
	public bool HasEnoughStarsToRemoveBlocker(int a_level)
	{
		// Integer division raises the threshold in steps of 7 levels. Level 6 needs 0 stars, and
		// level 14 needs 2 × 18 = 36 stars summed over levels 0 to 13.
		int maxStarsToWin = ((a_level / 7) * m_numOfStarsToRemoveBlocker);
		
		int starCount = 0;
		
		for(int i = 0;i < a_level;i++)
		{
			starCount += GetLevelStars(i);
		}
		
		if(starCount >= maxStarsToWin)
		{
			return true;	
		}
		
		return false;
	}
	
	public string GetLevelStarsForBlocker(int a_level)
	{
		int maxStarsToWin = ((a_level / 7)* m_numOfStarsToRemoveBlocker);
		
		int starCount = 0;
		
		for(int i = 0;i < a_level;i++)
		{
			starCount += GetLevelStars(i);
		}
		
		// For level 7 with 12 stars collected this reads "6 stars to lower". The number turns
		// negative once the threshold is passed.
		return (maxStarsToWin - starCount) + " stars to lower";
	}
	
	public int GetCurrentLevel()
	{		
		return m_currentLevel;
	}
	
	/// <summary>
	/// Progress moves forward only when the finished level is the current frontier in a purchased
	/// area. With current 5, finishing 5 saves 6 and finishing 3 keeps 5. The value is written
	/// either way.
	/// </summary>
	public void SetCurrentLevel(int a_level)
	{		
		if(GetHasPurchasedArea(a_level))
		{			
			if(m_currentLevel == a_level)
			{
				m_currentLevel = a_level + 1;
			}
		}
		
		PlayerPrefs.SetInt("CurrentLevel",m_currentLevel);
	}
	
	public void SetBestScore(float a_time)
	{
		SetCurrentLevel(m_levelNum);
		
		PlayerPrefs.SetFloat("Level" + m_levelNum, a_time);
	}
	
	public void SetLevelStars(int a_stars)
	{		
		// Only a higher star count is saved, so replaying a level with fewer stars keeps the best
		// result.
		if(GetLevelStars() < a_stars)
		{
			PlayerPrefs.SetInt("Level" + m_levelNum + "Stars", a_stars );
		}
	}
	
	public int GetLevelStars()
	{		
		if(PlayerPrefs.HasKey("Level" + m_levelNum + "Stars"))
		{
			return PlayerPrefs.GetInt("Level" + m_levelNum + "Stars" );
		}
		
		return 0;
	}
	
	public int GetLevelStars(int a_level)
	{
		if(PlayerPrefs.HasKey("Level" + a_level + "Stars"))
		{
			return PlayerPrefs.GetInt("Level" + a_level + "Stars" );
		}
		
		return 0;
	}
	
	public bool GetHasPurchasedArea(int a_level)
	{
		// Levels below 22 are free, 22–42 need item 0, 43–63 need item 1 and 64–84 need item 3;
		// level 85 and above return false.
		if(a_level > 21 && a_level < 43)
		{
			return CheckIfItemIsPurchased(0);			
		}
		else if(a_level > 42 && a_level < 64)
		{
			return CheckIfItemIsPurchased(1);	
		}	
		else if(a_level > 63 && a_level < 85)
		{
			return CheckIfItemIsPurchased(3);	
		}
		else if(a_level < 22)
		{
			return true;
		}
		
		return false;
	}
	
	public int GetGotoNextLevel()
	{
		if(PlayerPrefs.HasKey("GotoNextLevel"))
		{
			return PlayerPrefs.GetInt("GotoNextLevel");
		}
		
		return 0;
	}
	
	public void SetGotoNextLevel(int a_level)
	{
		PlayerPrefs.SetInt("GotoNextLevel", 0);
	}
	
	/// <summary>
	/// With 21 levels, finishing level 20 stores 21 when that level's area is purchased. Finishing
	/// 21 stores 21 again, because there is no level 22. A level past m_numOfLevels stores nothing.
	/// </summary>
	public void SetGotoNextLevel()
	{
		if(m_levelNum + 1 <= m_numOfLevels)
		{
			if(GetHasPurchasedArea(m_levelNum + 1))
			{
				PlayerPrefs.SetInt("GotoNextLevel", m_levelNum + 1);				
			}
			else
			{
				if(GetHasPurchasedArea(m_levelNum))
				{					
					PlayerPrefs.SetInt("GotoNextLevel", m_levelNum );
				}
			}
		}
		else
		{
			if(m_levelNum <= m_numOfLevels)
			{
				if(GetHasPurchasedArea(m_levelNum))
				{
					PlayerPrefs.SetInt("GotoNextLevel", m_levelNum);
				}
			}
		}
	}
	
	public bool IsRecordSet(int a_level)
	{
		return PlayerPrefs.HasKey("Level" + a_level);
	}
	
	public bool IsRecordSet()
	{
		return PlayerPrefs.HasKey("Level" + m_levelNum);
	}
	
	public float GetBestScore(int a_level)
	{
		return PlayerPrefs.GetFloat("Level" + a_level);
	}
	
	public float GetBestScore()
	{
		return PlayerPrefs.GetFloat("Level" + m_levelNum);
	}
	
	public void ResetLevel()
	{		
		Application.LoadLevel("Level" + m_levelNum);
	}
	
	public void MainMenu()
	{
		Application.LoadLevel("MainMenu");
	}
	
	public void WriteToDB(string a_name, float a_time, int a_level)
	{
		string URL = "http://scores.example/inserttime.php";		
		
		WWWForm form = new WWWForm();
		form.AddField("name", a_name);
		// Invariant culture keeps "." as the decimal separator whatever the device locale.
		form.AddField("time", a_time.ToString(System.Globalization.CultureInfo.InvariantCulture));
		form.AddField("level", a_level.ToString());
		
		// Posts name, time and level as form fields to the score address.
		WWW w = new WWW(URL, form);
		if (w.error != null)    
		{        
			Debug.Log(w.error);    
		}    
		else    
		{        
			Debug.Log("Finished Uploading Number");    
		} 
	}
	
	// Update is called once per frame
	void Update () 
	{
		// press N to win
		if(m_cheatsOn)
		{
			// The debug keys finish the level with full stars or none. They are ignored on the
			// main menu, where no level is being played.
			if(Input.GetKeyDown("n") && Application.loadedLevelName != "MainMenu" )
			{
				NextLevelAllStars();	
			}
			
			if(Input.GetKeyDown("m") && Application.loadedLevelName != "MainMenu" )
			{
				NextLevelNoStars();
			}
		}
		
		// close down app (anti-lvl1only cheat)
		if(m_closeApp)
		{
			// Quits 0.25 s after ResetEverything arms this timer.
			m_closeAppTimer += (1.0f) * Time.deltaTime;
			
			if(m_closeAppTimer > m_closeAppTimerMax)
			{
				Application.Quit();				
			}
		}
		
		// unauthorised copy detection and reset
		if(m_badCopyDisplay)
		{
			GameObject notificationObj = GameObject.FindWithTag("NotificationObj");
			
			if(notificationObj)
			{
				// The notice waits until a NotificationObj exists in the loaded scene and the
				// install is a known one. Only then is the flag cleared, so it shows once.
				if(!m_newInstall)
				{
					notificationObj.GetComponent<NotificationObj>().SetText("Unauthorised copy was detected resulting in a clean install.");
					notificationObj.GetComponent<NotificationObj>().DontOverrideText();
					notificationObj.GetComponent<NotificationObj>().Display(true, 10.0f);
					m_badCopyDisplay = false;
				}
			}
		}	
		
		// android escape buttons
		if(Application.platform == RuntimePlatform.Android)
		{
			// m_escapeBtnPressed allows one action per press while the key is held and clears once
			// the key is released. Scenes whose name contains "Level" go back to the menu; the
			// splash and menu scenes quit.
			if(Input.GetKey(KeyCode.Escape) && !m_escapeBtnPressed)
			{
				if(Application.loadedLevelName.Contains("Level"))
				{
					m_escapeBtnPressed = true;
					
					Application.LoadLevel("MainMenu");
					
					return;
				}
				else if(Application.loadedLevelName == "Splash" || Application.loadedLevelName == "MainMenu")
				{
					m_escapeBtnPressed = true;
					
					Application.Quit();
					
					return;
				}
			}
			
			if(!Input.GetKey(KeyCode.Escape))
			{
				m_escapeBtnPressed = false;
			}
		}
	}
	
	/// <summary>
	/// Records the next level before saving stars and time, then loads the main menu. The time 1.0
	/// here, or 60.0 in NextLevelNoStars, is written as the level's best time.
	/// </summary>
	public void NextLevelAllStars()
	{		
		SetGotoNextLevel();
		SetLevelStars(3);
		// SetBestScore calls SetCurrentLevel for the same level again. That second call does
		// nothing once the first has moved m_currentLevel past it.
		SetCurrentLevel(m_levelNum);
		SetBestScore(1.0f);
		
		MainMenu();
	}
	
	public void NextLevelNoStars()
	{		
		SetGotoNextLevel();
		SetLevelStars(0);
		SetCurrentLevel(m_levelNum);
		SetBestScore(60.0f);
		
		MainMenu();
	}
	
	/// <summary>
	/// True once saved progress reaches m_numOfLevels.
	/// </summary>
	public bool AtLastLevel()
	{
		if(GetCurrentLevel() >= m_numOfLevels)
		{
			return true;
		}
		
		return false;
	}
}
