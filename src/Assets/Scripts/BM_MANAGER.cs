/*
 * Runs the bazaar, the missions and the spin counter, and keeps them in PlayerPrefs as strings: a
 * list is its entries joined by '|', and an entry is comma-separated fields. Start reloads both
 * lists, which drops bought, collected or expired entries and writes the rest back, then tops up
 * spins and updates the game phase. CHECK_BAZZAR_SHOP and CHECK_MISSIONS_SHOP share
 * pridaj_nove_itemy, which adds one generated entry per elapsed interval up to a cap. The static
 * catalog filled by create_all_shop_items feeds the random picks and set_asteroid_on_index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// BAZZAR a MISSIONS MANAGER (na Main Camera)
public class BM_MANAGER : MonoBehaviour
{
    // katalog: "meno,elementy,pozicia,upgrady,grafika,cena" a level hraca, od ktoreho sa da kupit
    public static List<string> all_shop_items = new List<string>();
    /// <summary>
    /// Parallel to all_shop_items: entry i holds the player level from which catalog entry i is
    /// offered. pridaj_item keeps the two lists aligned.
    /// </summary>
    static List<int> all_shop_items_level = new List<int>();

    // bazzar item = katalog + ",ID,@status" (@0 novy, @1 videny, @2 kupeny)
    // misia = "meno,elementy,minuty,odmena,level,expiracia_minuty,ID,@status,datum_startu,sanca" (@0 nova, @1 videna, @2 bezi, @3 hotova, @4 vyzdvihnuta)
    public static List<string> current_bazzar_itemlist = new List<string>();
    public static List<string> current_missions_list = new List<string>();
    public static List<string> new_leveluped_bazzar_itemlist = new List<string>();
    public static bool NEW_ITEM_IN_LEFT_SHOP = false;
    public static bool NEW_ITEM_IN_MIDDLE_SHOP = false;
    public static bool NEW_ITEM_IN_RIGHT_SHOP = false;

    public int one_bazzar_item_every_mins = 30;
    public int one_mission_every_mins = 30;
    public int one_spin_every_mins = 5;
    public int current_spins;
    public int current_spins_max;
    /// <summary>
    /// Read from PlayerPrefs on each use, so it is 0 until increase_bazzar_max_items stores a
    /// value. With a cap of 0, CHECK_BAZZAR_SHOP adds nothing.
    /// </summary>
    public int bazzar_max_items { get { return PlayerPrefs.GetInt("player_bazzar_max_items"); } }

    static string[] odmeny_misii = { "money100", "money150", "money200", "money250", "money300", "money500", "diamonds3", "diamonds5", "upgrade_common", "upgrade_medium", "upgrade_high", "spins3", "spins5", "maxspin5", "attack", "defense", "steal" };
    /// <summary>
    /// Parallel to odomykacie_flagy: button i is shown only while flag i holds a nonzero int. Both
    /// arrays must keep the same order and length.
    /// </summary>
    static string[] odomykatelne_tlacitka = { "button_koleso", "button_open_quests", "button_shop", "button_shop_lavy", "button_purchace_shop", "button_SPACESHIP", "button_NEBULA", "button_solar_system" };
    static string[] odomykacie_flagy = { "button_koleso_unlocked", "button_quests_unlocked", "button_bazzar_unlocked", "button_missions_unlocked", "button_purchace_shop_unlocked", "button_spaceship_unlocked", "button_nebula_travel_unlocked", "button_solar_system_unlocked" };
    string elementy_pre_misie;
    int timer;

    void Start()
    {
        reload_current_bazzar_itemlist();
        reload_current_missions_list();
        reload_current_spins();
        refreshni_fazu_hry();
    }

    void FixedUpdate()
    {
        timer++;
        if (timer % ALL.fps == 0)
            reload_current_spins();
    }

    /// <summary>
    /// Rebuilds both lists from scratch, so a second call does not duplicate entries. Entry 0 must
    /// stay the Asteroid, because set_asteroid_on_index stores all_shop_items[0].
    /// </summary>
    public static void create_all_shop_items()
    {
        all_shop_items = new List<string>();
        all_shop_items_level = new List<int>();
        pridaj_item(0, "Asteroid,,in,,32,0");
        pridaj_item(0, "Nature,N,in,ccN,0,1000");
        pridaj_item(0, "Grander,ND,out,,1,1500");
        pridaj_item(0, "Planet Clouds,FTS,mid,,8,1200");
        pridaj_item(0, "Nebula Asteroid Field,,out,,1,1500");
        pridaj_item(0, "Nebula Ice Field,,out,,1,1500");
        pridaj_item(0, "Nebula Toxic Giant,,out,,1,1500");
        // diely svetov, ktore hrac ziska levelom (SAVE_MANAGER.vytvor_levelup_svety)
        pridaj_item(1, "Sand Desert,D,in,cccD,1,1100");
        pridaj_item(2, "Frost Spikes,F,in,ccF,2,1300");
        pridaj_item(3, "Molted Core,L,in,cccL,3,1500");
        pridaj_item(4, "Primal wood,T,in,ccmT,4,2000");
        pridaj_item(5, "Primal wood,T,in,ccmT,4,1000");
    }

    static void pridaj_item(int level, string item)
    {
        all_shop_items.Add(item);
        all_shop_items_level.Add(level);
    }

    public string get_bazzar_item(int index)
    {
        return all_shop_items[index];
    }

    public string FOR_RANDOM_get_bazzar_item(int index)
    {
        return get_bazzar_item(index);
    }

    public static int nahodny_index_itemu_ktory_je_mozne_postavit(string position)
    {
        return nahodny_index(position, int.MaxValue);
    }

    // nahodny item s elementmi (asteroid a hmloviny sa nestavaju), do daneho levelu, na danej pozicii (null = hocikde)
    static int nahodny_index(string position, int level)
    {
        // Keeps indexes whose position field (index 2) matches, whose level is at most the given
        // one, and whose element field passes ALL.je_v_stringu_nejaky_element. It then picks one
        // uniformly, since the int Random.Range excludes its upper bound. If nothing qualifies,
        // Random.Range(0, 0) gives 0 and indexing the empty list throws.
        List<int> mozne = new List<int>();
        for (int i = 0; i < all_shop_items.Count; i++)
            if ((position == null || all_shop_items[i].Split(',')[2] == position) && all_shop_items_level[i] <= level && ALL.je_v_stringu_nejaky_element(all_shop_items[i].Split(',')[1]))
                mozne.Add(i);
        return mozne[UnityEngine.Random.Range(0, mozne.Count)];
    }

    public static void new_items_after_levelup()
    {
        // Matches the current PLAYER_LEVEL exactly, so reaching level 3 yields only Molted Core,
        // and levels jumped over are not gathered.
        new_leveluped_bazzar_itemlist = new List<string>();
        for (int i = 0; i < all_shop_items.Count; i++)
            if (all_shop_items_level[i] == PlayerPrefs.GetInt("PLAYER_LEVEL"))
                new_leveluped_bazzar_itemlist.Add(all_shop_items[i]);
    }

    // BAZZAR
    public void increase_bazzar_max_items(int pocet)
    {
        PlayerPrefs.SetInt("player_bazzar_max_items", bazzar_max_items + pocet);
    }

    public void reload_current_bazzar_itemlist()
    {
        current_bazzar_itemlist = nacitaj_zoznam("current_bazzar_itemlist");
        // Walks backwards so RemoveAt does not shift entries not yet checked. An entry goes once
        // it is bought (@2), or once its age in seconds (from the date nove_id saved for its ID in
        // field 6) reaches the expiry derived from its price in field 5.
        for (int i = current_bazzar_itemlist.Count - 1; i >= 0; i--)
        {
            string[] p = current_bazzar_itemlist[i].Split(',');
            if (p[7] == "@2" || ALL.compare_dates_and_get_seconds(ALL.DATETIME_NOW, "Generated_bazzar_item_ID_" + p[6] + "_DATE") >= ALL.GAMEENGINE_LINK.vypocitaj_cas_expiracie_bazzaru_z_ceny_itemu(int.Parse(p[5])))
                current_bazzar_itemlist.RemoveAt(i);
        }
        uloz_zoznam("current_bazzar_itemlist", current_bazzar_itemlist);
    }

    public void CHECK_BAZZAR_SHOP()
    {
        // Reloading first means the cap inside pridaj_nove_itemy counts only live items.
        reload_current_bazzar_itemlist();
        if (pridaj_nove_itemy(current_bazzar_itemlist, "last_date_when_bazzar_item_was_added", bazzar_max_items, one_bazzar_item_every_mins, novy_bazzar_item) > 0)
            NEW_ITEM_IN_RIGHT_SHOP = true;
        uloz_zoznam("current_bazzar_itemlist", current_bazzar_itemlist);
    }

    // nove ID itemu (kluc "Generated_..._ID"), datum jeho vzniku je teraz
    static int nove_id(string kluc)
    {
        // GetInt gives 0 for a missing key, so the first ID is 1. The reload methods measure an
        // entry's age from the saved date.
        int id = PlayerPrefs.GetInt(kluc) + 1;
        PlayerPrefs.SetInt(kluc, id);
        ALL.save_date(kluc + "_" + id + "_DATE", ALL.DATETIME_NOW);
        return id;
    }

    string novy_bazzar_item()
    {
        return all_shop_items[nahodny_index(null, PlayerPrefs.GetInt("PLAYER_LEVEL"))] + "," + nove_id("Generated_bazzar_item_ID") + ",@0";
    }

    public static void change_bazzar_status(int index, string status)
    {
        current_bazzar_itemlist[index] = zmen_pole(current_bazzar_itemlist[index], 7, "@" + status);
        uloz_zoznam("current_bazzar_itemlist", current_bazzar_itemlist);
    }

    // MISSIONS
    public void reload_current_missions_list()
    {
        current_missions_list = nacitaj_zoznam("current_missions_list");
        // Drops collected missions (@4) and unstarted ones (@0, @1) whose age in minutes has
        // reached field 5. Running (@2) and finished (@3) missions stay however old they are.
        for (int i = current_missions_list.Count - 1; i >= 0; i--)
        {
            string[] p = current_missions_list[i].Split(',');
            if (p[7] == "@4" || ((p[7] == "@0" || p[7] == "@1") && ALL.compare_dates_and_get_minutes(ALL.DATETIME_NOW, "Generated_mission_item_ID_" + p[6] + "_DATE") >= int.Parse(p[5])))
                current_missions_list.RemoveAt(i);
        }
        uloz_zoznam("current_missions_list", current_missions_list);
    }

    public void CHECK_MISSIONS_SHOP()
    {
        reload_current_missions_list();
        // Uses the elements of all 13 parts, each letter once. With no elements the cap passed is
        // 0, so nova_misia is never called; its loop could not end on an empty element string.
        elementy_pre_misie = ALL.remove_duplicate_chars_in_string(elementy_hracovho_sveta(13));
        if (pridaj_nove_itemy(current_missions_list, "last_date_when_mission_was_added", elementy_pre_misie == string.Empty ? 0 : PlayerPrefs.GetInt("player_missions_max_items"), one_mission_every_mins, nova_misia) > 0)
            NEW_ITEM_IN_LEFT_SHOP = true;
        uloz_zoznam("current_missions_list", current_missions_list);
    }

    string nova_misia()
    {
        int id = nove_id("Generated_mission_item_ID");
        string poziadavky = string.Empty;
        // Each of the first four elements is repeated 0 to 2 times, and the pass repeats until at
        // least one letter is chosen. With "ND", a result of "NND" gives 3 * 5 = 15 minutes.
        while (poziadavky == string.Empty)
            for (int i = 0; i < Mathf.Min(4, elementy_pre_misie.Length); i++)
                poziadavky += new string(elementy_pre_misie[i], UnityEngine.Random.Range(0, 3));
        return "Help " + ALL.get_random_AI_ENEMY_name() + "," + poziadavky + "," + poziadavky.Length * 5 + "," + odmeny_misii[UnityEngine.Random.Range(0, odmeny_misii.Length)]
            + "," + PlayerPrefs.GetInt("PLAYER_LEVEL") + ",120," + id + ",@0,0,0:";
    }

    public static void change_mission_status(int index, string status)
    {
        current_missions_list[index] = zmen_pole(current_missions_list[index], 7, "@" + status);
        uloz_zoznam("current_missions_list", current_missions_list);
    }

    // spolocne pre bazzar a misie: jeden novy item za kazdych X minut od posledneho, nie viac ako max (kym je plno, cas sa nepocita)
    int pridaj_nove_itemy(List<string> zoznam, string kluc_datumu, int max, int kazdych_minut, Func<string> novy_item)
    {
        // On first use the reference date is set max intervals back, so the first check fills the
        // list. With 30 minutes and a cap of 4, it goes back 120 minutes and adds 4 entries.
        if (PlayerPrefs.GetString(kluc_datumu) == string.Empty)
            PlayerPrefs.SetString(kluc_datumu, ALL.DATETIME_NOW.AddMinutes(-max * kazdych_minut).ToString());
        DateTime datum = DateTime.Parse(PlayerPrefs.GetString(kluc_datumu));
        int pocet = (int)((ALL.DATETIME_NOW - datum).TotalMinutes / kazdych_minut);
        int pridane = 0;
        for (; pridane < pocet && zoznam.Count < max; pridane++)
            zoznam.Add(novy_item());
        // A full list resets the date to now, so time spent full earns nothing. Otherwise the date
        // advances only by the intervals used: 70 minutes with room for 3 adds 2 entries and moves
        // the date 60 minutes, keeping 10 minutes toward the next entry.
        PlayerPrefs.SetString(kluc_datumu, (zoznam.Count >= max ? ALL.DATETIME_NOW : datum.AddMinutes(pridane * kazdych_minut)).ToString());
        return pridane;
    }

    static List<string> nacitaj_zoznam(string kluc)
    {
        // Splitting an empty string would give one empty entry.
        if (PlayerPrefs.GetString(kluc) == string.Empty)
            return new List<string>();
        return new List<string>(PlayerPrefs.GetString(kluc).Split('|'));
    }

    static void uloz_zoznam(string kluc, List<string> zoznam)
    {
        // No field may contain '|' or ',', or splitting would break the entry apart.
        PlayerPrefs.SetString(kluc, string.Join("|", zoznam));
    }

    static string zmen_pole(string item, int pole, string hodnota)
    {
        string[] p = item.Split(',');
        p[pole] = hodnota;
        return string.Join(",", p);
    }

    // SPINS
    public void reload_current_spins()
    {
        current_spins = PlayerPrefs.GetInt("player_SPINS");
        current_spins_max = PlayerPrefs.GetInt("player_SPINS_MAX");
        // When spins are full or no date is stored, the date is reset to now and nothing is added,
        // so time at the cap is not banked.
        if (current_spins >= current_spins_max || ALL.je_load_date_nenastaveny("last_date_when_spin_was_added"))
        {
            ALL.save_date("last_date_when_spin_was_added", ALL.DATETIME_NOW);
            return;
        }
        // Counts whole intervals only: 12 minutes at 5 per spin adds 2 spins and moves the date 10
        // minutes, keeping 2 minutes toward the next spin. The total stops at current_spins_max.
        int pocet = (int)(ALL.compare_dates_and_get_minutes(ALL.DATETIME_NOW, "last_date_when_spin_was_added") / one_spin_every_mins);
        if (pocet > 0)
        {
            current_spins = Mathf.Min(current_spins + pocet, current_spins_max);
            PlayerPrefs.SetInt("player_SPINS", current_spins);
            ALL.save_date("last_date_when_spin_was_added", ALL.load_date("last_date_when_spin_was_added").AddMinutes(pocet * one_spin_every_mins));
        }
    }

    public static void add_spins(int pocet)
    {
        // Not capped here, so spins can exceed the max; the reload that follows then only resets
        // the date. ALL.BM_MANAGER_LINK must be set.
        PlayerPrefs.SetInt("player_SPINS", PlayerPrefs.GetInt("player_SPINS") + pocet);
        ALL.BM_MANAGER_LINK.reload_current_spins();
        GameEngine.refresh_spins_info();
    }

    public static void add_spins_max(int pocet)
    {
        PlayerPrefs.SetInt("player_SPINS_MAX", PlayerPrefs.GetInt("player_SPINS_MAX") + pocet);
        ALL.BM_MANAGER_LINK.reload_current_spins();
        GameEngine.refresh_spins_info();
    }

    // SVET HRACA
    public static void set_asteroid_on_index(int index)
    {
        // Overwrites the slot with the Asteroid catalog entry.
        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index, all_shop_items[0]);
    }

    // elementy prvych "pocet_casti" casti aktualneho sveta (0-5 vnutorne, 6-11 vonkajsie, 12 stredna)
    static string elementy_hracovho_sveta(int pocet_casti)
    {
        // Concatenates the element field of each filled slot below pocet_casti. Repeated letters
        // are kept.
        string elementy = string.Empty;
        for (int i = 0; i < pocet_casti; i++)
            if (PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + i) != string.Empty)
                elementy += PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + i).Split(',')[1];
        return elementy;
    }

    public static bool obsahuju_dva_retazce_aspom_jeden_spolocny_element(string a, string b)
    {
        // Returns true on the first character of a found in b. An empty string on either side
        // gives false.
        foreach (char c in a)
            if (b.Contains(c))
                return true;
        return false;
    }

    // vonkajsi item stoji na vnutornych castiach, preto sa pozera na vnutorne casti sveta
    public static bool porovnaj_ma_hrac_aspom_jeden_z_elementov(string elementy)
    {
        return obsahuju_dva_retazce_aspom_jeden_spolocny_element(elementy_hracovho_sveta(6), elementy);
    }

    public static bool porovnaj_ma_hracov_world_in_aspom_jeden_z_elementov(int index, string elementy)
    {
        string cast = PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index);
        return cast != string.Empty && obsahuju_dva_retazce_aspom_jeden_spolocny_element(cast.Split(',')[1], elementy);
    }

    public static string get_all_elements_of_item_plus_bought_upgrades(int index)
    {
        string[] p = PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index).Split(',');
        // The slot must be filled, or p[1] is out of range. An upgrade letter counts only when it
        // is a known element that follows 'L', 'M' or 'H'. With upgrades "ccmT", the T follows a
        // lowercase 'm' and is not added.
        string elementy = p[1];
        for (int i = 1; i < p[3].Length; i++)
            if (WORLD_MANAGER.get_element_index(p[3][i].ToString()) != -1 && (p[3][i - 1] == 'L' || p[3][i - 1] == 'M' || p[3][i - 1] == 'H'))
                elementy += p[3][i];
        return elementy;
    }

    // FAZA HRY
    public void refreshni_fazu_hry()
    {
        // Counts only inner slots 0-5. A slot counts as Nature when "Nature" appears anywhere in
        // its whole record.
        int nature = 0, filled = 0;
        for (int i = 0; i < 6; i++)
        {
            string part = PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + i);
            if (part != string.Empty)
                filled++;
            if (part.Contains("Nature"))
                nature++;
        }
        // The checks run in order, so one call can move phase 0 straight to 2. Phase 1 needs a
        // player name and all six inner slots filled; phase 2 needs three Nature parts.
        if (PlayerPrefs.GetInt("Faza hry") == 0 && PlayerPrefs.GetString("PLAYER_NAME") != string.Empty && filled == 6)
            PlayerPrefs.SetInt("Faza hry", 1);
        if (PlayerPrefs.GetInt("Faza hry") == 1 && nature >= 3)
            PlayerPrefs.SetInt("Faza hry", 2);
        refreshni_fazu_hry_VISUAL();
    }

    public static void refreshni_fazu_hry_VISUAL()
    {
        for (int i = 0; i < odomykatelne_tlacitka.Length; i++)
            Button.setAllButtonsInMainHangarActive(odomykatelne_tlacitka[i], PlayerPrefs.GetInt(odomykacie_flagy[i]) != 0);
    }
}
