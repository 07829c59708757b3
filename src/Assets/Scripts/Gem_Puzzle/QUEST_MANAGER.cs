/*
 * Fills the three-slot quest window for the saved PLAYER_LEVEL and plays the reveal of newly
 * unlocked items after a level-up. refresh_quests clears every slot and resets the two static
 * counters, then fills slots through zapni_quest_item. That call raises the assigned count, and
 * also the completed count once progress reaches its target. The final comparison of the two
 * counts decides whether Button_level_up1 is enabled. fx_anim_newly_unlocked_items queues one
 * delayed item_fx_spawner call per new item, and those calls walk the list through the shared
 * anim_id_index. Intermediate values pass through static scratch fields on ALL.
 */
using UnityEngine;

public class QUEST_MANAGER : MonoBehaviour
{
    /// <summary>
    /// Prefab copied once for each entry shown by item_fx_spawner.
    /// </summary>
    public GameObject item_in_next_level;

	/// <summary>
	/// Quests counted as complete during the current refresh; only zapni_quest_item increments it,
	/// and only when progress reaches the target.
	/// </summary>
	public static int pocet_aktualne_splnenych_questov;
	/// <summary>
	/// Quests placed into slots during the current refresh; compared with the completed count at
	/// the end of refresh_quests.
	/// </summary>
	public static int pocet_aktualne_zadanych_questov;
	
    /// <summary>
    /// Index into BM_MANAGER.new_leveluped_bazzar_itemlist for the next delayed spawn. It is reset
    /// to 0 before the calls are queued and advanced after each spawn, so the calls take the
    /// entries in order.
    /// </summary>
    private int anim_id_index;

    void Start()
    {

    }
    public static void refresh_quests()
    {
		// Slots start empty so a slot this level does not fill shows nothing; hiding a slot does
		// not touch the counters.
		vypni_quest_item(1); vypni_quest_item(2); vypni_quest_item(3);
		// The level-up button starts at state 0 and is set back to 1 only by the check at the end
		// of this method.
		GameObject.Find("Button_level_up1").GetComponent<goTo2>().state=0;
		// Both counters must restart here; otherwise repeated refreshes would add to the previous
		// totals.
		pocet_aktualne_zadanych_questov=0; pocet_aktualne_splnenych_questov=0;
		// Levels 8, 9 and any other unlisted value assign nothing, so both counters stay 0 and the
		// final equality enables the level-up button.
		switch(PlayerPrefs.GetInt("PLAYER_LEVEL"))
		{
			case 		0:
				//1. Wheel of fortune
				ALL.pom_int=PlayerPrefs.GetInt("Wheel_Rolled_"+PlayerPrefs.GetInt("PLAYER_LEVEL"));
				// Counts asteroid entries among the first six saved slots of the current world;
				// progress is the remainder, e.g. 2 asteroids gives 4 of 6.
				int asteroids=0; for(int i=0;i<6;i++){if(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i).Contains("Asteroid")){asteroids+=1;}}ALL.pom_int2=6-asteroids;
				//2. inner core
				ALL.pom_int3=PlayerPrefs.GetInt("player_ELEMENTS"+0);
				// Level 0 chains its quests: slot 2 appears only once slot 1 reaches 10 rolls, and
				// slot 3 only once slot 2 reaches 6. Each threshold met also saves its tutorial
				// flag.
				zapni_quest_item(1,"Wheel of Fortune","Successfull Rolls",ALL.pom_int,10);
					if(ALL.pom_int>=10)
					{
					PlayerPrefs.SetInt("tutorial_1_quest_completed",1);
					zapni_quest_item(2,"Build Planet Core","Inner parts Completed",ALL.pom_int2,6);
					}
					else
					{vypni_quest_item(2);}
					if(ALL.pom_int2>=6)
					{
					PlayerPrefs.SetInt("tutorial_2_quest_completed",1);
					zapni_quest_item(3,"Craft Life Elements","3 Green Elements",ALL.pom_int3,5);
					}
					else
					{vypni_quest_item(3);}
					// This flag is tested on the element count alone, whether or not slot 3 was
					// shown.
					if(ALL.pom_int3>=5)
					{PlayerPrefs.SetInt("tutorial_3_quest_completed",1);}
			break;
			case 1:
				//1. Outer World
				ALL.pom_int=0; for(int i=6;i<12;i++){if(!PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i).Contains("Asteroid") && PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i)!=string.Empty ){ALL.pom_int+=1;}}
				//2. Crafted Dune Elements
				ALL.pom_int2=PlayerPrefs.GetInt("player_ELEMENTS"+1);
				//3.Airplane win missions
				ALL.pom_int3=0;
				
				zapni_quest_item(1,"Build Planet Surfaces","Outer parts Completed",ALL.pom_int,6);
				zapni_quest_item(2,"Craft Dune Elements","3 Dune Elements",ALL.pom_int2,10);
				zapni_quest_item(3,"Mission Victories","Win Five Missions",ALL.pom_int3,5);
				
			break;
			case 2:
				//1.World Objects
				ALL.pom_int=0; for(int i=0;i<12;i++){if(!PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i).Contains("Asteroid") && PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i)!=string.Empty ){ALL.pom_int+=1;}}
				//2.TURRETS
				ALL.pom_int2=0;
				//3. ELEMENTS CREATED;
				ALL.pom_int3=PlayerPrefs.GetInt("player_ELEMENTS"+2);
				
				zapni_quest_item(1,"Colonize Planet","World parts Completed",ALL.pom_int,12);
				zapni_quest_item(2,"Defend Your Planet","Shields Deployed",ALL.pom_int2,5);
				zapni_quest_item(3,"Heat Isolation","Craft Ice Elements",ALL.pom_int3,10);
			break;
			case 3:
				//1. Magma Missions
				ALL.pom_int=0;
				//2. Killed Enemies
				ALL.pom_int2=0;
				//3. SCORE
				ALL.pom_int3=0;

				zapni_quest_item(1,"Atmospheric Generator","Cores Magma Missions",ALL.pom_int,5);
				zapni_quest_item(2,"Attack Other Planets","Attacks Completed",ALL.pom_int2,5);
				// Progress here is the live GameEngine.SCORE, shown clamped to 10000.
				zapni_quest_item(3,"Piles of Gold","Collect Money",GameEngine.SCORE,10000);
			break;
			case 4:
				//1. BattleField II.
				ALL.pom_int=0;
				//2. MONEY STOLEN COUNT
				ALL.pom_int2=0;
				//3. total money in inventory
				ALL.pom_int3=0; 

				zapni_quest_item(1,"Robber Other Planets","Goods Stealed",ALL.pom_int,5);
				zapni_quest_item(2,"New Technology","Elements of Research",ALL.pom_int2,10);
				zapni_quest_item(3,"Space Travel","Starship Completed",ALL.pom_int3,5);
			break;
			case 5:
				//1. Black Hole Mission
				ALL.pom_int=0;
				//2. Temple Mode
				ALL.pom_int2=0;
				//3. ASTEROID NUMBER in objlevel
				ALL.pom_int3=0; 

				zapni_quest_item(1,"Build Mystic Energy","Goods Stealed",ALL.pom_int,5);
				zapni_quest_item(2,"Warp Highway","Secured Pathways",ALL.pom_int2,2);
				zapni_quest_item(3,"First Space Colony","Asteroid Base",ALL.pom_int3,3);
			break;
			case 6:
				//1. BASE
				ALL.pom_int=0;
				//2. PATH
				ALL.pom_int2=0;
				//3. ASTEROID NR
				ALL.pom_int3=0; 

				zapni_quest_item(1,"Colony in Danger","Secure Base",ALL.pom_int,6);
				zapni_quest_item(2,"Secure new Path","Secured Pathways",ALL.pom_int2,2);
				zapni_quest_item(3,"Second Space Base","Gather Ice-Water",ALL.pom_int3,3);
			break;
			case 7:
				//1. PATH 2
				ALL.pom_int=0;
				//2. ASTEROID NR
				ALL.pom_int2=0; 
				
				zapni_quest_item(1,"??? Heavy Fire Survived","Secured Pathways",ALL.pom_int,2);
				zapni_quest_item(2,"??? Resources Consumption","Craft Elements",ALL.pom_int2,2);
			break;
			case 8:
			break;
			case 9:
			break;
		}
		
		// All separator lines are hidden first so a lower quest count leaves none visible from an
		// earlier refresh.
		GameObject.Find("QUEST_WINDOW").transform.Find("oddelovac_12").transform.Find("line_1").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("QUEST_WINDOW").transform.Find("oddelovac_12").transform.Find("line_2").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("QUEST_WINDOW").transform.Find("oddelovac_23").transform.Find("line_1").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("QUEST_WINDOW").transform.Find("oddelovac_23").transform.Find("line_2").GetComponent<SpriteRenderer>().enabled=false;
		// The line between slots 1 and 2 shows once at least one quest is assigned; the line
		// between 2 and 3 shows once at least two are.
		if(pocet_aktualne_zadanych_questov>=1){GameObject.Find("QUEST_WINDOW").transform.Find("oddelovac_12").transform.Find("line_1").GetComponent<SpriteRenderer>().enabled=true; GameObject.Find("QUEST_WINDOW").transform.Find("oddelovac_12").transform.Find("line_2").GetComponent<SpriteRenderer>().enabled=true;}
		if(pocet_aktualne_zadanych_questov>=2){GameObject.Find("QUEST_WINDOW").transform.Find("oddelovac_23").transform.Find("line_1").GetComponent<SpriteRenderer>().enabled=true; GameObject.Find("QUEST_WINDOW").transform.Find("oddelovac_23").transform.Find("line_2").GetComponent<SpriteRenderer>().enabled=true;}

		// Enabled only when every assigned quest is complete, which also holds when none were
		// assigned.
		if(pocet_aktualne_zadanych_questov==pocet_aktualne_splnenych_questov){GameObject.Find("Button_level_up1").GetComponent<goTo2>().state=1;}

    }

    /// <summary>
    /// Hides both icons and blanks every text of slot index (1 to 3). It changes no counter and no
    /// alpha, so a later zapni_quest_item sets the alpha again.
    /// </summary>
    public static void vypni_quest_item(int index)
    {
    	GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("icon").GetComponent<SpriteRenderer> ().enabled=false;
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("icon2").GetComponent<SpriteRenderer> ().enabled=false;
    	GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_1").GetComponent<TextMesh> ().text="";
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_2").GetComponent<TextMesh> ().text="";
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_3").GetComponent<TextMesh> ().text="";
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_4").GetComponent<TextMesh> ().text="";
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("progress_text_1").GetComponent<TextMesh> ().text="";
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("progress_text_2").GetComponent<TextMesh> ().text="";
    }

    /// <summary>
    /// Both title texts get _description1 and both subtitle texts get _description2, and each pair
    /// is sized with the same rule. The displayed progress is clamped to the target, e.g. 14 of 10
    /// shows "10/10". The quest counts as complete exactly when _progress1 is at least _progress2.
    /// </summary>
    public static void zapni_quest_item(int index,string _description1,string _description2,int _progress1,int _progress2)
    {
    	pocet_aktualne_zadanych_questov+=1;
    	GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("icon").GetComponent<SpriteRenderer> ().enabled=true;
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("icon2").GetComponent<SpriteRenderer> ().enabled=true;
    	GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_1").GetComponent<TextMesh> ().text=_description1;
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_2").GetComponent<TextMesh> ().text=_description1;
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_3").GetComponent<TextMesh> ().text=_description2;
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_4").GetComponent<TextMesh> ().text=_description2;
		resize1(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_1"));resize1(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_2"));
		resize2(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_3"));resize2(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_4"));
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("progress_text_1").GetComponent<TextMesh> ().text=Mathf.Min(_progress1,_progress2)+"/"+_progress2;
		GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("progress_text_2").GetComponent<TextMesh> ().text=Mathf.Min(_progress1,_progress2)+"/"+_progress2;
		// Completed slots fade their texts to 0.13 and icon to 0.2, and show icon2 fully. Open
		// slots restore full alpha and hide icon2, so icon2 is visible only on completed quests.
		if(Mathf.Min(_progress1,_progress2)==_progress2) 
		{pocet_aktualne_splnenych_questov+=1;
			set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_1"),0.13f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_2"),0.13f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_3"),0.13f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_4"),0.13f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("progress_text_1"),0.13f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("progress_text_2"),0.13f);
			set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("icon"),0.2f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("icon2"),1f);
		}
		else{
			set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_1"),1f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_2"),1f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_3"),1f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("description_4"),1f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("progress_text_1"),1f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("progress_text_2"),1f);
			set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("icon"),1f);set_alpha(GameObject.Find("QUEST_WINDOW").transform.Find("quest_item_"+index).transform.Find("icon2"),0f);
		}
    }

    /// <summary>
    /// Uses the SpriteRenderer when one exists and otherwise the TextMesh, and changes only the
    /// alpha channel through the ALL.pom_color scratch value.
    /// </summary>
    public static void set_alpha(Transform o,float alpha)
    {
    	if(o.GetComponent<SpriteRenderer>()!=null){ALL.pom_color=o.GetComponent<SpriteRenderer>().color;}else{ALL.pom_color=o.GetComponent<TextMesh>().color;}
		ALL.pom_color.a=alpha;
		if(o.GetComponent<SpriteRenderer>()!=null){o.GetComponent<SpriteRenderer>().color=ALL.pom_color;}else{o.GetComponent<TextMesh>().color=ALL.pom_color;}
    }

    /// <summary>
    /// Font size falls by 6 for each character past 20, e.g. "Wheel of Fortune" (16 characters)
    /// stays 150 and 25 characters give 120.
    /// </summary>
    public static void resize1(Transform o)
    {
    	ALL.pom_int5=o.GetComponent<TextMesh>().text.Length;
    	o.GetComponent<TextMesh> ().fontSize=150-Mathf.Max(0,ALL.pom_int5-20)*6;
    }
    /// <summary>
    /// Same as resize1 but the shrinking starts past 16 characters, e.g. "Inner parts Completed"
    /// (21 characters) gives 150 - 5*6 = 120.
    /// </summary>
    public static void resize2(Transform o)
    {
		ALL.pom_int5=o.GetComponent<TextMesh>().text.Length;
    	o.GetComponent<TextMesh> ().fontSize=150-Mathf.Max(0,ALL.pom_int5-16)*6;
    }

    public void fx_anim_newly_unlocked_items()
	{
		// Removes tiles left from an earlier reveal before new ones are spawned.
		foreach(GameObject o in GameObject.FindGameObjectsWithTag("unlocked_itemy_in_new_level")){Destroy(o);}
		BM_MANAGER.new_items_after_levelup();
		
		print("fx_anim_newly_unlocked_items");
    	// The continue button is blocked and moved to its first listed position while the items
    	// appear.
    	GameObject.Find("Button_level_up2").GetComponent<goTo2>().state=0;GameObject.Find("Button_level_up2").transform.localPosition=GameObject.Find("Button_level_up2").GetComponent<goTo2>().list_of_pos[0];
		anim_id_index=0;
		// The count is read when the calls are queued. Item i spawns at 0.5 + 0.15*(i+1) seconds,
		// so item 0 appears at 0.65s and item 1 at 0.8s.
		for(int i=0;i<BM_MANAGER.new_leveluped_bazzar_itemlist.Count;i++)
		{
			Invoke("item_fx_spawner",0.5f+(1+i)*0.15f);
		}
		// This delay does not depend on the item count; from the eleventh item on (0.5 + 0.15*11 =
		// 2.15s), spawns land after the button returns.
		Invoke("show_continue_button",2f); //2.sekundová animácia...
    }	

	/// <summary>
	/// Lays tiles out three per row under the okno child of LEVELUP_WINDOW: column = index % 3, row
	/// = index / 3. For example, index 4 sits at (0.6, -1.45).
	/// </summary>
	public void item_fx_spawner()
	{
		print("item_fx_spawner"+anim_id_index);
		ALL.pom_obj=Instantiate(item_in_next_level);
			ALL.pom_obj.transform.parent=GameObject.Find("LEVELUP_WINDOW").transform.Find("okno");
			ALL.pom_obj.transform.localPosition=ALL.newVector3(-0.9f+(anim_id_index%3)*1.5f,0.4f-(anim_id_index/3)*1.85f,-0.2f);
			// Entries are comma-separated. Field 0 is the shown name, field 2 is the type tested
			// against "in", and fields 2 and 4 select the sprite, so each entry needs at least
			// five fields.
			ALL.pom_obj.transform.Find("name").GetComponent<TextMesh>().text=BM_MANAGER.new_leveluped_bazzar_itemlist[anim_id_index].Split(',')[0];
			// An "in" entry uses the item_in sprite and bg_in background; any other type uses
			// item_out and bg_out, and the unused sprite is cleared.
			if(BM_MANAGER.new_leveluped_bazzar_itemlist[anim_id_index].Split(',')[2]=="in")
			{
				ALL.pom_obj.transform.Find("item_in").GetComponent<SpriteRenderer>().sprite=ALL.WORLD_MANAGER_LINK.get_graphic_by_index(BM_MANAGER.new_leveluped_bazzar_itemlist[anim_id_index].Split(',')[2],int.Parse(BM_MANAGER.new_leveluped_bazzar_itemlist[anim_id_index].Split(',')[4]));
				ALL.pom_obj.transform.Find("item_out").GetComponent<SpriteRenderer>().sprite=null;
				ALL.pom_obj.transform.Find("bg_in").GetComponent<SpriteRenderer>().enabled=true;
				ALL.pom_obj.transform.Find("bg_out").GetComponent<SpriteRenderer>().enabled=false;
			}
			else
			{
				ALL.pom_obj.transform.Find("item_in").GetComponent<SpriteRenderer>().sprite=null;
				ALL.pom_obj.transform.Find("item_out").GetComponent<SpriteRenderer>().sprite=ALL.WORLD_MANAGER_LINK.get_graphic_by_index(BM_MANAGER.new_leveluped_bazzar_itemlist[anim_id_index].Split(',')[2],int.Parse(BM_MANAGER.new_leveluped_bazzar_itemlist[anim_id_index].Split(',')[4]));
				ALL.pom_obj.transform.Find("bg_in").GetComponent<SpriteRenderer>().enabled=false;
				ALL.pom_obj.transform.Find("bg_out").GetComponent<SpriteRenderer>().enabled=true;
			}
		// Advanced only after the tile is built, so the next delayed call reads the following
		// entry.
		anim_id_index+=1;
	}

	public void show_continue_button()
	{
		// Setting state 1 ends the block set at the start of fx_anim_newly_unlocked_items.
		GameObject.Find("Button_level_up2").GetComponent<goTo2>().state=1;
	}
}
