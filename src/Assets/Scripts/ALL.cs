/*
 * Acts as a static hub for the scene: Awake looks up the manager components once and stores them
 * in static links, and other scripts read those links along with the shared cost tables, colours,
 * scratch variables and a shifted clock. Update measures the frame rate and handles debug keys
 * that push the clock forward. FixedUpdate refreshes DATETIME_NOW from the real time plus an
 * offset kept in PlayerPrefs. Static helpers store dates in PlayerPrefs as six ints, with a year
 * of 0 meaning unset. The spawn helpers create copies of the coin prefab and set their TWEENER
 * fields to deliver money, diamonds, elements, upgrades or spins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ALL : MonoBehaviour
{
    /// <summary>
    /// Static links filled in Awake; they stay null until this component's Awake has run, so other
    /// scripts that read them earlier get null.
    /// </summary>
    public static WORLD_MANAGER WORLD_MANAGER_LINK;
    public static BM_MANAGER BM_MANAGER_LINK;
    public static Button BUTTON_LINK;
    public static GameEngine GAMEENGINE_LINK;
    public static Transform WORLD_LINK;
    public static WPI_MANAGER WPI_MANAGER_LINK;
    public static WARP_MANAGER WARP_MANAGER_LINK;
    public static Nebula_MANAGER NEBULA_MANAGER_LINK;
    public static SPACESHIP_BUILD_MANAGER SPACESHIP_BUILD_MANAGER_LINK;
    public static TUTORIAL_MANAGER TUTORIAL_MANAGER_LINK;
    public static WORLD_auto_sizer WORLD_auto_sizer_LINK;
    public static SOUND_MANAGER SOUND_MANAGER_LINK;
    public static Soundtrack SOUNDTRACK_LINK;
    public static QUEST_MANAGER QUEST_MANAGER_LINK;

    #region STATIC_VARIABLES
    /// <summary>
    /// Target frame rate, also used as the frame and fixed-step count for the averaging and
    /// periodic work in Update and FixedUpdate.
    /// </summary>
    public static int fps = 60; // fps
    public static int fps_current = 60; // fps
    public static int fps_current_1sec = 60;
	/// <summary>
	/// Gold per diamond, used by vypocitaj_dia_pocet_k_zaplateniu_ceny.
	/// </summary>
	public static int dia_to_gold_conversion = 250;
    public static float cas1, cas2;
    public static float timer;
    public static DateTime DATETIME_NOW;
	public static UnityEngine.Color COLOR_WHITE_EMPTY;
    /// <summary>
    /// Reused scratch structs for newVector3 and newVector2; the methods return them by value, so
    /// callers get copies and not shared instances.
    /// </summary>
    private static Vector3 newVector3_pom = Vector3.zero;
    private static Vector2 newVector2_pom = Vector2.zero;
    /// <summary>
    /// Offset in seconds added to the real clock to make DATETIME_NOW; loaded from and saved to the
    /// PlayerPrefs key "DATETIME_PLUS".
    /// </summary>
    private static int DATETIME_PLUS;
    // ---
    public static int[] element_build_cost = new int[] {
        50,
        50,
        100,
        100,
        150,
        200
    }; // ZAOKRUHLOVANIE !!!
    /// <summary>
    /// Six entries, one per element index, matching the length of element_build_cost and
    /// element_text_colors.
    /// </summary>
    public static int[] element_time_cost = new int[] {
        120,
        180,
        300,
        600,
        1200,
        1800
    };  // trvanie v sekundach

    // ----- A I    P O M E N O V A N I E  :D :D
    //                 GIRLS - FAKT WOW


    public static System.String[] AI_ENEMY_NAMES = new System.String[] {       
        "Charmain",
        "Epifania",
        "Yanira",
        "Joycelyn",
        "Lyla",
        "Minda",
        "Lynnette",
        "Jessika",
        "Suellen",
        "Yee",
        "Simonne",
        "Heike",
        "Corie",
        "Alexandria",
        "Dalia",
        "Desiree",
        "Anna",
        "Jung",
        "Jackqueline",
        "Eryn",
        "Temika",
        "Christal",
        "Shawana",
        "Season",
        "Allison",
        "Latesha",
        "Terresa",
        "Natasha",
        "Evie",
        "Amberly",
        "Kiara",
        "Noelle",
        "Audrey",
        "Plia",
        "Dannielle",
        "Larae",
        "Rayna",
        "Latrisha",
        "Karen",
        "Tonya",
        "Easter",
        "Kenna",
        "See",
        "Barbera",
        "Ozell",
        "Brandi",
        "Ellen",
        "Junita",
        "Felecia",
        "Hoa",
        //anglikanske mena
        "August",
        "Lowell",
        "Fausto",
        "Maxwell",
        "Quinton",
        "Rich",
        "Clemente",
        "Arnulfo",
        "Junior",
        "Bradly",
        "Angel",
        "Arthur",
        "Galen",
        "Gerry",
        "Minh",
        "Elvis",
        "Bret",
        "Hipolito",
        "Abraham",
        "Andy",
        "Dan",
        "Issac",
        "Daniel",
        "Jeffery",
        "Trey",
        "Cyril",
        "Dexter",
        "Micah",
        "Ethan",
        "Joshua",
        "Jayson",
        "Claude",
        "Alexis",
        "Hilario",
        "Shayne",
        "Dewitt",
        "Hunter",
        "Walton",
        "Hayden",
        "Leland",
        "Darius",
        "Weldon",
        "Filiberto",
        "Francesco",
        "Clay",
        "Quintin",
        "Jean",
        "Garth",
        "William",
        "Noble",
        "Micah",
        "Danial",
        "Sammy",
        "Franklin",
        "Samual",
        "Brian",
        "Miles",
        "Young",
        "Oscar",
        "Donnell",
        "Pasquale",
        "Dewey",
        "Colton",
        "Willard",
        "Jaime",
        "Fabian",
        "Vicente",
        "Elliott",
        "Thanh",
        "Merrill",
        "Genaro",
        "Stacy",
        "Shelton",
        "Raleigh",
        "Erik",
        "Carmelo",
        "Lewis",
        "Cesar",
        "Murray",
        "Roderick",
        "German",
        "Abraham",
        "Augustus",
        "Lou",
        "Donald",
        "Toby",
        "Valentine",
        "Newton",
        "Antoine",
        "Theodore",
        "Romeo",
        "Isaias",
        "Thaddeus",
        "Sylvester",
        "Philip",
        "Sandy",
        "Burton",
        "Graham",


        //s rozsekanych mien
        "Whaper",
        "Risul",
        "Darorme",
        "Denum",
        "Belran",
        "Awjshy",
        "Rothil",
        "Hinuy",
        "Asmon",
        "Ituf",
        "Yerome",
        "Tanlye",
        "Verrech",
        "Warar",
        "Qualden",
        "Ghatai",
        "Sermver",
        "Orcero",
        "Ompol",
        "Thecer",
        "Ardgar",
        "Eldgusk",
        "Alesul",
        "Loom",
        "Ghadris",
        "Toror",
        "Gomos",
        "Fuim",
        "Ghaim",
        "Lloet",
        "Irep",
        "Aldub",
        "Tonut",
        "Quiqua",
        "Onchao",
        "Sulip",
        "Imsmos",
        "Loras",
        "Osrtia",
        "Kesul",
        "Atasha",
        "Mulye",
        "Adaldu",
        "Hatsul",
        "Delinn",
        "Lleim",
        "Llemos",
        "Thernust",
        "Angzdel",
        "Garuska",
        "Bursough",
        "Darash",
        "Rugha",
        "Nyssule",
        "Ormtque",
        "Lyetia",
        "Anbar",
        "Essyt",
        "Cerzris",
        "Radcwar",
        "Osina",
        "Endert",
        "Aslelm",
        "Zaqua",
        "Tinture",
        "Polunto",
        "Uskton",
        "Nysess",
        "Veseldy",
        "Snaunt",
        "Etsay",
        "Ardrald",
        "Ageet",
        "Shyiy",
        "Ildemi",
        "Buriay",
        "Uskis",
        "Radun",
        "Roale",
        "Rodtgar",
        "Chevche",
        "Angasy",
        "Gehin",
        "Darina",
        "Tiniss",
        "Elmynt",
        "Kinough",
        "Ingtani",
        "Toelm",
        "Smien",
        "Taian",
        "Peing",
        "Peroy",
        "Ashrotho",
        "Rothev",
        "Rayche",
        "Hinbwar",
        "Danendu",
        "Isstasa",
        "Oughcer",
        "Erpech",
        "Isnysi",
        "Ightgnal",
        "Garust",
        "Usken",
        "Belchao",
        "Tihin",
        "Rodkimo",
        "Essond",
        "Ightaldy",
        "Puough",
        "Isir",
        "Radir",
        "Agetiai",
        "Aldlir",
        "Ghapol",
        "Batin",
        "Cluden",
        "Ashos",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",

        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",

        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",

        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",

        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",

        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",

        "Player",
        "Player",
        "Player",
        "Player",
        "Player",
        "Player",

        "Player",
        "Player",
        "Player",
        "Player",
        "Player",

        // fake names for hacker players

        "asdf",
        "asdf",
        "asdf",
        "asdf",
        "asdf",

        "asdf",
        "asdf",
        "asdf",
        "asdf",
        "asdf",

        "asdf",
        "asdf",
        "asdf",
        "asdf",
        "asdf",

        "aaa",
        "aaa",
        "aaa",
        "aaa",
        "aaa",
        "aaa",
        "aaa",
        "ddd",
        "ddd",
        "ddd",
        "ddd",
        "ddd",
        "ddd",
        "ddd",
        "ddd",

        "sss",
        "sss",
        "sss",
        "sss",
        "sss",
        "sss",
        "sss",
        "sss",
        "sss",

        "sss",
        "sss",
        "sss",

        "adsf",
        "adsf",
        "adsf",

        "adsf",
        "adsf",
        "adsf",

        "123",
        "123456",
        "2441431",
        "432515r",
        "345231",

        //
        "Player221",
        "Player22",
        "Player33",
        "Player44",
        "Player123",
        "Player4",
        "Player44",
        "Player33",
        "Player2",
        "Player1",

        "Player51",
        "Player12",
        "Player13",
        "Player14",
        "Player15",
        "Player16",
        "Player17",
        "Player18",
        "Player19",
        ("Player20"),
        "Player21",
        "Player22",
        "Player23",
        "Player24",
        "Player25",
        "Player26",
        "Player27",
        "Player28",
        "Player29",
        "Player30",
        "Player31",
        "Player32",
        "Player33",
        "Player34",
        "Player35",
        "Player36",
        "Player37",
        "Player38",
        "Player39",
        
        "Player444",
        "Player444",
        "Player444",
        "Player444",
        "Player444",
        "Player333",
        "Player333",
        "Player333",
        "Player333",
        "Player222",
        "Player222",
        "Player222",
        "Player222"
    };

    /// <summary>
    /// Text colours per element index, six entries like the cost tables.
    /// </summary>
    public static UnityEngine.Color[] element_text_colors = new UnityEngine.Color[] {

        (UnityEngine.Color.green+UnityEngine.Color.black*2)/3,
        (UnityEngine.Color.red+UnityEngine.Color.black)/2,
        (UnityEngine.Color.blue+UnityEngine.Color.black)/2,
        UnityEngine.Color.white,
        (UnityEngine.Color.blue+UnityEngine.Color.black)/2,
        UnityEngine.Color.white
    };

	public static Color BLACK_ALPHA_ALMOST = new Color(0f,0f,0f, 0.8f);
	public static Color WHITE_ALPHA_ALMOST = new Color(1f,1f,1f, 0.8f);
    #endregion
    #region NON_STATIC_VARIABLES
	
    //POMOCNE PREMENNE
    public static DateTime pom_date;
    /// <summary>
    /// Shared scratch values: any static method here, such as the spawn helpers that assign
    /// pom_obj, may overwrite them, so they must not hold a value across calls.
    /// </summary>
    public static int pom_int, pom_int2, pom_int3, pom_int4, pom_int5;
    public static float pom_float, pom_float2;
    public static string pom_string, pom_string2, pom_string3;
	public static GameObject pom_obj;
	public static Color pom_color;
    public static Ray pom_ray;
    public static RaycastHit pom_hit;
    public static bool pom_bool;
    public static Transform pom_transform;
    public static Vector3 pom_vector3;
    #endregion
     
    /// <summary>
    /// Cheat switches read in FixedUpdate: HACK_SOURCES sets all six element counts to 1000, and
    /// HACK_SPEEDUP_TIME adds an hour to the clock offset, each time the periodic block runs.
    /// </summary>
    public static bool HACK_SOURCES = false;
    public static bool HACK_SPEEDUP_TIME = false;
    
    /// <summary>
    /// Must run before other scripts read the static links. Managers attached to the main camera
    /// are read with GetComponent, and the others are found by type anywhere in the scene.
    /// </summary>
    void Awake()
    {
        Button.ENABLE_ALL_BUTTONS = true;
        WORLD_MANAGER_LINK = GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>();
        BM_MANAGER_LINK = Camera.main.GetComponent<BM_MANAGER>();
        BUTTON_LINK = (Button)FindObjectOfType(typeof(Button));
        GAMEENGINE_LINK = Camera.main.GetComponent<GameEngine>();
        WORLD_LINK = GameObject.Find("WORLD").transform;
        WPI_MANAGER_LINK = Camera.main.GetComponent<WPI_MANAGER>();
        WARP_MANAGER_LINK = (WARP_MANAGER)FindObjectOfType(typeof(WARP_MANAGER));
        NEBULA_MANAGER_LINK = (Nebula_MANAGER)FindObjectOfType(typeof(Nebula_MANAGER));
        SPACESHIP_BUILD_MANAGER_LINK = (SPACESHIP_BUILD_MANAGER)FindObjectOfType(typeof(SPACESHIP_BUILD_MANAGER));
        TUTORIAL_MANAGER_LINK = (TUTORIAL_MANAGER)FindObjectOfType(typeof(TUTORIAL_MANAGER));
        WORLD_auto_sizer_LINK = (WORLD_auto_sizer)FindObjectOfType(typeof(WORLD_auto_sizer));
        SOUND_MANAGER_LINK = (SOUND_MANAGER)FindObjectOfType(typeof(SOUND_MANAGER));
        SOUNDTRACK_LINK = (Soundtrack)FindObjectOfType(typeof(Soundtrack));
        QUEST_MANAGER_LINK = (QUEST_MANAGER)FindObjectOfType(typeof(QUEST_MANAGER));
        pom_color = Color.white;
		COLOR_WHITE_EMPTY = Color.white;
		COLOR_WHITE_EMPTY.a=0;
        // Reads the rate back after setting it so fps holds the value the engine reports.
        Application.targetFrameRate = ALL.fps;
        fps = Application.targetFrameRate;
        ALL.fps_current = ALL.fps;
        ALL.fps_current_1sec = ALL.fps;
        // The saved offset is loaded here; an unset key gives 0, so DATETIME_NOW matches the real
        // time until a debug key or the time cheat changes the offset.
        DATETIME_NOW = DateTime.Now;
        DATETIME_PLUS = PlayerPrefs.GetInt("DATETIME_PLUS");
        Button.ENABLE_ALL_BUTTONS = true;
        TUTORIAL_MANAGER.name_last_used = string.Empty;
    }

    void Start()
    {
        Button.close_player_identity();
    }

    int fps_cnt = 0; int fps_sum = 0;
    /// <summary>
    /// Each frame it converts unscaledDeltaTime to a frame rate, so time scaling does not change
    /// the reading.
    /// </summary>
    void Update()
    {
        ALL.fps_current = (int)(1 / Time.unscaledDeltaTime);
        fps_cnt++;
        fps_sum += fps_current;
        // Averages over ALL.fps frames and not over measured seconds. With fps 60 and 60 readings
        // summing to 3480, fps_current_1sec becomes 58. fps_cnt is never reset, so the modulo sets
        // the window.
        if (fps_cnt % ALL.fps == 0)
        {
            fps_current_1sec = fps_sum / ALL.fps;
            fps_sum = 0;
        }
        // Debug builds only: F10, F11 and F12 move the clock forward by 1, 60 and 3600 seconds,
        // and each change is saved at once so it persists.
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.F10))
        {
            DATETIME_PLUS += 1;
            PlayerPrefs.SetInt("DATETIME_PLUS", DATETIME_PLUS);
        }
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.F11))
        {
            DATETIME_PLUS += 60;
            PlayerPrefs.SetInt("DATETIME_PLUS", DATETIME_PLUS);
        }
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.F12))
        {
            DATETIME_PLUS += 60 * 60;
            PlayerPrefs.SetInt("DATETIME_PLUS", DATETIME_PLUS);
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            print(Button.ENABLE_ALL_BUTTONS + " " + Button.NEXT_BUTTON_TO_BE_PRESSED);
        }
        // Counts down one per frame until it reaches 0.
        if (Button.min_time_to_press_any_button_again > 0)
            Button.min_time_to_press_any_button_again--;
    }
    /// <summary>
    /// timer counts fixed steps, not rendered frames, so the periodic checks follow the physics
    /// step rate.
    /// </summary>
    void FixedUpdate()
    {
        timer++;
        // Refreshes the shifted clock every fourth fixed step, so code reading DATETIME_NOW can
        // see a value a few steps old.
        if (timer % 4 == 0)
            DATETIME_NOW = DateTime.Now.AddSeconds(DATETIME_PLUS);
        // Runs on every fixed step while the solar-system flag is set.
        if(WORLD_auto_sizer_LINK.solar_system)
            Button.solar_system_planets_repositioning();
        // Runs once every ALL.fps fixed steps.
        if (timer % ALL.fps == 0)
        {
            if (HACK_SOURCES)
                for (int i = 0; i < 6; i++)
                    PlayerPrefs.SetInt("player_ELEMENTS" + i, 1000);
            if(HACK_SPEEDUP_TIME)
            {
                DATETIME_PLUS += 60*60;
                PlayerPrefs.SetInt("DATETIME_PLUS", DATETIME_PLUS);
            }
        }
    }
    /// <summary>
    /// The integer Random.Range excludes its upper bound, so any index can be picked. Repeated
    /// entries in the list are more likely to be drawn.
    /// </summary>
    public static string get_random_AI_ENEMY_name()
    {
        return AI_ENEMY_NAMES[UnityEngine.Random.Range(0, AI_ENEMY_NAMES.Length)];
    }
    /// <summary>
    /// Stores down to whole seconds; milliseconds are dropped. Keys are the given key plus a
    /// suffix: _y, _M, _d, _h, _m or _s.
    /// </summary>
    public static void save_date(String kluc, DateTime dt)
    {
        PlayerPrefs.SetInt(kluc + "_y", dt.Year);
        PlayerPrefs.SetInt(kluc + "_M", dt.Month);
        PlayerPrefs.SetInt(kluc + "_d", dt.Day);
        PlayerPrefs.SetInt(kluc + "_h", dt.Hour);
        PlayerPrefs.SetInt(kluc + "_m", dt.Minute);
        PlayerPrefs.SetInt(kluc + "_s", dt.Second);
    }
    /// <summary>
    /// Precondition: the date must have been saved. An unset key reads as 0, and a DateTime with
    /// year 0 or month 0 throws ArgumentOutOfRangeException, so callers should check
    /// je_load_date_nastaveny first.
    /// </summary>
    public static DateTime load_date(String kluc)
    {
        return new DateTime(PlayerPrefs.GetInt(kluc + "_y"), PlayerPrefs.GetInt(kluc + "_M"), PlayerPrefs.GetInt(kluc + "_d"), PlayerPrefs.GetInt(kluc + "_h"), PlayerPrefs.GetInt(kluc + "_m"), PlayerPrefs.GetInt(kluc + "_s"));
    }
    /// <summary>
    /// Swaps two saved dates. If only one is set, it moves to the other key and its own key is
    /// cleared. If both are set, key1's value is held in pom_date during the swap. If neither is
    /// set, nothing happens.
    /// </summary>
    public static void swap_two_dates(String key1, String key2)
    {
        if (je_load_date_nenastaveny(key1) && je_load_date_nenastaveny(key2)) ; // oba su neza. - nerob nic
        else if (je_load_date_nenastaveny(key1))
        {
            save_date(key1, load_date(key2));
            vymaz_date_save(key2);
        }
        else if (je_load_date_nenastaveny(key2))
        {
            save_date(key2, load_date(key1));
            vymaz_date_save(key1);
        }
        else // su nastavene oba
        {
            pom_date = load_date(key1);
            save_date(key1, load_date(key2));
            save_date(key2, pom_date);
        }
    }
    /// <summary>
    /// A year of 0 marks the date as unset, which is also the value PlayerPrefs returns for a
    /// missing key.
    /// </summary>
    public static bool je_load_date_nenastaveny(String kluc)
    {
        if (PlayerPrefs.GetInt(kluc + "_y") == 0)
            return true;
        return false;
    }
	public static bool je_load_date_nastaveny(String kluc)
    {
        if (PlayerPrefs.GetInt(kluc + "_y") == 0)
            return false;
        return true;
    }
    /// <summary>
    /// Clears only the year, which is enough for the check functions to treat the date as unset.
    /// The other five parts stay in PlayerPrefs.
    /// </summary>
    public static void vymaz_date_save(String kluc)
    {
        PlayerPrefs.SetInt(kluc + "_y", 0);
    }
	
	
	
	
	
	
	
	
	
	
	
	
	
    /// <summary>
    /// Positive when date1 is later than the stored date; loading an unset key throws, as described
    /// for load_date.
    /// </summary>
    public static double compare_dates_and_get_seconds(DateTime date1, String date2)
    {
        return (date1 - load_date(date2)).TotalSeconds;
    }
    public static double compare_dates_and_get_minutes(DateTime date1, String date2)
    {
        return (date1 - load_date(date2)).TotalMinutes;
    }
    public static Vector3 newVector3(float x, float y, float z)
    {
        newVector3_pom.x = x;
        newVector3_pom.y = y;
        newVector3_pom.z = z;
        return newVector3_pom;
    }
    public static Vector2 newVector2(float x, float y)
    {
        newVector2_pom.x = x;
        newVector2_pom.y = y;
        return newVector2_pom;
    }
    /// <summary>
    /// One diamond per started minute, capped at 10. For example, 59 s gives 1, 125 s gives 1+2=3,
    /// and 600 s or more gives 10.
    /// </summary>
    public static int vypocitaj_dia_cenu_za_urychlenie_craftenia_elementu(int sec_cas)
    {
        return 1+Mathf.Min(9, sec_cas / 60);
    }
    //COSTS
    public static int vypocitaj_dia_cenu_za_urychlenie_missie(int sekund)
    {
        // One diamond plus one for each full 3601 seconds. 3600 s gives 1, and 3601 s gives 2.
        return 1 + sekund / 3601;
    }
    public static int vypocitaj_dia_pocet_k_zaplateniu_ceny(int cena)
    {
        // Divides by conversion+1, so at 250 gold per diamond a price of 250 gives 1 and 251 gives
        // 2. A price of 0 still gives 1.
        return 1 + cena / (dia_to_gold_conversion + 1); 
    }
    //notification
    public static void notification_TEXT(String txt)
    {
        // The text is shown only while the notification object's goTo2 state is 0; a message sent
        // while one is already showing is dropped. It sets state 1 and starts the return timer at
        // 230.
        if (GameObject.Find("notification_player_enter").GetComponent<goTo2>().state == 0)
        {
            GameObject.Find("notification_player_enter").transform.Find("text").GetComponent<TextMesh>().text = txt;
            GameObject.Find("notification_player_enter").GetComponent<goTo2>().state = 1;
            GameObject.Find("notification_player_enter").GetComponent<goTo2_return_timer>().enabled = true;
            GameObject.Find("notification_player_enter").GetComponent<goTo2_return_timer>().odpocet = 230;
        }
    }
    //region - MONEY_FX
    public static void spawn_money(int value, Vector3 pos, float roztpyl = 1)
    {
        // Splits the amount across several coin copies. The first loop adds one coin for i=2 and
        // 3, then counts only every second value from 4 up, which adds at most 5. The second loop
        // adds one per 50 up to 500, which adds at most 10. For 100: 1+5+2=8 coins, 100/8=12 each,
        // with the remainder 4 given to the last coin (16), so the total stays 100.
        if (value == 0)
            return;
        int spawn_CNT = 1; // prva trefa iba 1 - takto opravdu iba iskra.
        for (int i = 2; i < value && i < 3 + 7; i++) //od 2 gs do 9 gs sa spawne o 1 go viac
        {
            spawn_CNT++;
            if (i >= 4)
                i++;
        }
        for (int i = 2; i < value && i < 500; i += 50)
        {
            spawn_CNT++;
        }

        // Any remainder goes to the last coin so no gold is lost in the integer division.
        int modulo_rest = 0;
        if(value % spawn_CNT != 0)
            modulo_rest = value % spawn_CNT;
        for (int i = 0; i < spawn_CNT; i++)
        {
            // z is fixed at -80 while x and y come from pos.
            pom_obj = Instantiate(GAMEENGINE_LINK.coin_fx_prefab, ALL.newVector3(pos.x, pos.y, -80), new Quaternion());
            pom_obj.GetComponent<TWEENER>().money_increase = value / spawn_CNT;
            pom_obj.GetComponent<TWEENER>().multiply_hybnost = roztpyl;
            if(i == spawn_CNT - 1)
                pom_obj.GetComponent<TWEENER>().money_increase = value / spawn_CNT + modulo_rest; // o modulo raz viac goldov
        }
    }
    //endregion
    //region - DIAMONDS_FX
    public static void spawn_collect_diamonds(int pocet, Vector3 pos, float roztpyl = 1)
    {
        // A count of 0 or less runs no iterations. Each copy adds one diamond, and GameEngine is
        // read from the main camera on every iteration.
        for (int i = 0; i < pocet; i++)
        {
            GameObject temp = Instantiate(Camera.main.GetComponent < GameEngine>().dia_fx_prefab, ALL.newVector3(pos.x, pos.y, -80), new Quaternion());
            temp.GetComponent<TWEENER>().dia_increase = 1;
            temp.GetComponent<TWEENER>().multiply_hybnost = roztpyl;
        }
    }
    //endregion
    //region - ELEMENT_FX
    public static void spawn_collect_element(int pocet, int element_index, Vector3 pos, float roztpyl = 1)
    {
        if (pocet == 0)
            return;
        for (int i = 0; i < pocet; i++)
        {
            // Uses the coin prefab but swaps in the element's sprite from shop_item_elements_list;
            // element_index must be a valid index in that list.
            pom_obj = Instantiate(GAMEENGINE_LINK.coin_fx_prefab, ALL.newVector3(pos.x, pos.y, -90), new Quaternion());
            pom_obj.GetComponent<TWEENER>().element_increase_one_index = element_index;
            pom_obj.GetComponent<TWEENER>().multiply_hybnost = roztpyl;
            pom_obj.GetComponent<SpriteRenderer>().sprite = GAMEENGINE_LINK.shop_item_elements_list[element_index];
            pom_obj.transform.localScale = pom_obj.transform.localScale * 3.25f;
            pom_obj.GetComponent<TWEENER>().speed = 5f;
        }
    }
    //endregion

    //region - UPGRADE_FX - BM
    public static void spawn_collect_upgrade(int pocet, int upgrade_index, Vector3 pos, float roztpyl = 1)
    {
        Debug.Log("ALL spawn_collect_upgrade");
        if (pocet == 0)
            return;
        for (int i = 0; i < pocet; i++)
        {
            // Same pattern as the element spawn, with the sprite taken from
            // upgrade_icon_list[upgrade_index], a larger scale and upgrade_increase_one_index set.
            pom_obj = Instantiate(GAMEENGINE_LINK.coin_fx_prefab, ALL.newVector3(pos.x, pos.y, -90), new Quaternion());
            pom_obj.GetComponent<TWEENER>().upgrade_increase_one_index = upgrade_index;
            pom_obj.GetComponent<TWEENER>().multiply_hybnost = roztpyl;
            pom_obj.GetComponent<SpriteRenderer>().sprite = GAMEENGINE_LINK.upgrade_icon_list[upgrade_index];
            pom_obj.transform.localScale = pom_obj.transform.localScale * 5f;
            pom_obj.GetComponent<TWEENER>().speed = 5f;
        }
    }
    //endregion

    //region - SPINS_FX
    public static void spawn_collect_spins(int pocet, Vector3 pos, float roztpyl = 1)
    {
        Debug.Log("ALL spawn_collect_spin");
        if (pocet == 0)
            return;
        for (int i = 0; i < pocet; i++)
        {
            // Each copy adds one spin and uses the sprite at index 3 of shop_item_reward_icon.
            pom_obj = Instantiate(GAMEENGINE_LINK.coin_fx_prefab, ALL.newVector3(pos.x, pos.y, -94), new Quaternion());
            pom_obj.GetComponent<TWEENER>().multiply_hybnost = roztpyl;
            pom_obj.GetComponent<SpriteRenderer>().sprite = GAMEENGINE_LINK.shop_item_reward_icon[3];
            pom_obj.transform.localScale = pom_obj.transform.localScale * 2f;
            pom_obj.GetComponent<TWEENER>().speed = 5f;
            pom_obj.GetComponent<TWEENER>().spins_increase = 1;
        }
    }

    public static void spins_max_increase(int pocet, Vector3 pos, float roztpyl = 1)
    {
        Debug.Log("ALL spins_max_increase");
        if (pocet == 0)
            return;
        for (int i = 0; i < pocet; i++)
        {
            // Each copy raises the spin maximum by one and uses the sprite at index 6 of
            // shop_item_reward_icon.
            pom_obj = Instantiate(GAMEENGINE_LINK.coin_fx_prefab, ALL.newVector3(pos.x, pos.y, -94), new Quaternion());
            pom_obj.GetComponent<TWEENER>().multiply_hybnost = roztpyl;
            pom_obj.GetComponent<SpriteRenderer>().sprite = GAMEENGINE_LINK.shop_item_reward_icon[6];
            pom_obj.transform.localScale = pom_obj.transform.localScale * 2f;
            pom_obj.GetComponent<TWEENER>().speed = 5f;
            pom_obj.GetComponent<TWEENER>().spins_max_increase = 1;
        }
    }
    //endregion


	public void _Start()
	{
	}
    //FUNCTIONS//FUNCTIONS//FUNCTIONS//FUNCTIONS//FUNCTIONS//
    //REGION - STRING FUNCTIONS
    public static string remove_duplicate_chars_in_string(string s)
    {
        // Keeps the first occurrence of each character and preserves order, so "ndnd" becomes
        // "nd"; an empty string returns an empty string.
        string s_return = String.Empty;
        List<char> seen_chars = new List<char>();
        foreach (char c in s)
        {
            if (seen_chars.Contains(c))
                continue;
            s_return += c;
            seen_chars.Add(c);
        }
        return s_return;
    }
    public static bool je_v_stringu_nejaky_element(string s)
    {
        // Lowercases first so capital letters also match.
        return je_v_stringu_nejaky_maly_element(s.ToLower());
    }
    public static bool je_v_stringu_nejaky_maly_element(string s)
    {
        // True if the string contains any of the letters n, d, f, l, t or s.
        if (s.Contains('n') || s.Contains('d') || s.Contains('f') || s.Contains('l') || s.Contains('t') || s.Contains('s'))
            return true;
        return false;
    }
    public static bool je_v_stringu_nejaky_upgrade(string s)
    {
        return je_v_stringu_nejaky_maly_upgrade(s.ToLower());
    }
    public static bool je_v_stringu_nejaky_maly_upgrade(string s)
    {
        // True if the string contains c, m or h.
        if (s.Contains('c') || s.Contains('m') || s.Contains('h'))
            return true;
        return false;
    }
    //END_REGION
}
