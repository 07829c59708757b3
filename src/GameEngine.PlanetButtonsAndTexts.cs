/*
 * Drives the choice buttons button_world_choose_1 to button_world_choose_7 around the planet, and
 * also GameEngine's floating text effects, event start-up and shop notification markers.
 * zapni_tlacitka_okolo_planety picks which buttons to activate from a criterion string and the
 * saved world layout in PlayerPrefs. It then calls one of the umiestni_tlacitka_okolo_planety_*
 * placers, which record the ring in posledne_umiestnenie_chooseov and, for the in and out rings,
 * reset the B1/B2 sprites from last_selected_vyhra. vypni_tlacitka_okolo_planety switches all
 * seven buttons back off. Each FX_TEXT method stores its new clickFX instance in the shared cfx
 * field, so click(Vector3) acts on whichever effect was created last.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public partial class GameEngine : MonoBehaviour {
	
	/// <summary>
	/// Stores the criterion before branching, so last_used_kriterium is updated even when no branch
	/// matches and nothing else happens. In every branch a button is activated the same way: scale
	/// state 1, B1 and B2 renderers on, B2 set to transparent white, then Pulzovanie3 and the
	/// SphereCollider enabled so it pulses and can be clicked.
	/// </summary>
	public void zapni_tlacitka_okolo_planety (string kriterium)
	{
		last_used_kriterium = kriterium;
		
		if (kriterium == "shields")
		{
			print ("zobrazujem tlacitka pre kliknutie okolo planety podla stitov");
			
			for (int i = 1; i <= 6; i++)
			{
				// Keys run player_shields_1 to player_shields_6, one per button.
				// PlayerPrefs.GetInt returns 0 for a missing key, so a part with no saved shields
				// counts as below 3 and gets a button.
				if (PlayerPrefs.GetInt("player_shields_"+i) < 3)
				{
					
					GameObject.Find ("button_world_choose_"+i).GetComponent<scale_by_state>().state = 1;
					
					GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().enabled = true;
					
					// B2 is enabled but starts at alpha 0, so only B1 shows until some other code
					// changes B2's colour.
					Color col2 = Color.white; col2.a = 0;
					GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().color = col2;
					
					
					GameObject.Find ("button_world_choose_"+i).GetComponent<Pulzovanie3>().enabled = true;
					GameObject.Find ("button_world_choose_"+i).GetComponent<SphereCollider>().enabled = true;
				}
			}
			
			umiestni_tlacitka_okolo_planety_out();
			
			
			
			
		}
		
		else if (kriterium == "attack" || kriterium == "steal")
		{
			print ("zobrazujem tlacitka pre zautocenie na AI");
			
			// Attack and steal show all six ring buttons with no filter.
			for (int i = 1; i <= 6; i++)
			{
				GameObject.Find ("button_world_choose_"+i).GetComponent<scale_by_state>().state = 1;
			
				GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().enabled = true;
				
				Color col2 = Color.white; col2.a = 0;
				GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().color = col2;
				
				
				GameObject.Find ("button_world_choose_"+i).GetComponent<Pulzovanie3>().enabled = true;
				GameObject.Find ("button_world_choose_"+i).GetComponent<SphereCollider>().enabled = true;
			}
			
			umiestni_tlacitka_pre_utok();
		}
		
		
		else if (kriterium.Contains("pokladanie bazzar itemu"))
		{
			// The criterion is read as comma-separated fields, and fields 0, 2 and 3 are used.
			// Button 7 is the middle slot, and button i reads saved slot index i-1, so button 7
			// reads index 6.
			for (int i = 1; i <= 7; i++)
			{	
				// pom_string2 is only used in the debug print below.
				pom_string2 = PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+(i-1));
					
				print (pom_string2 + "|" + kriterium.Split(',')[3]+" "+i);
				
				
				
					
				// Field 3 chooses the set of buttons. "mid" lights only button 7. "in" lights
				// buttons 1–6 unless field 0 contains "Asteroid", in which case none light but the
				// in ring is still placed. "out" lights the buttons 1–6 whose slot shares at least
				// one element with field 2, as BM_MANAGER decides.
				if 	(
					
					(kriterium.Split(',')[3].Contains("mid") && i == 7)
					||
					
					(kriterium.Split(',')[3].Contains("in")  && i != 7 && kriterium.Split(',')[0].Contains("Asteroid")==false)
					||
					(kriterium.Split(',')[3].Contains("out") && i != 7 && (BM_MANAGER.porovnaj_ma_hracov_world_in_aspom_jeden_z_elementov(i-1, kriterium.Split(',')[2])) )
					
					)
				{
					print (i+"   abc");
					GameObject.Find ("button_world_choose_"+i).GetComponent<scale_by_state>().state = 1;
				
					GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().enabled = true;
					
					Color col2 = Color.white; col2.a = 0;
					GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().color = col2;
					
					
					GameObject.Find ("button_world_choose_"+i).GetComponent<Pulzovanie3>().enabled = true;
					GameObject.Find ("button_world_choose_"+i).GetComponent<SphereCollider>().enabled = true;
					
					// Saves the button's current z into the shared field z before the move below
					// replaces its position.
					z = GameObject.Find ("button_world_choose_"+i).transform.position.z;
					
					// Button i goes to WORLD/bg_i/bg_(i+6), so button 2 sits on bg_8 under bg_2.
					// Button 7 goes to the WORLD centre.
					if			(i != 7)   GameObject.Find ("button_world_choose_"+i).transform.position = GameObject.Find("WORLD").transform.Find ("bg_"+i).transform.Find ("bg_"+(i+6)).transform.position;
					
					else    	GameObject.Find ("button_world_choose_"+i).transform.position = GameObject.Find ("WORLD").transform.position;
				
				
				}
			}
			
			// The placer runs after the moves above. For in and out it sets all six ring buttons
			// to the placement points at z -70, which replaces the positions set above. For mid it
			// moves only button 7. "in" is tested before "out".
			if (kriterium.Split(',')[3].Contains("in"))  		umiestni_tlacitka_okolo_planety_in();
			else if (kriterium.Split(',')[3].Contains("out"))  	umiestni_tlacitka_okolo_planety_out();
			else umiestni_tlacitka_okolo_planety_mid();
		}
		
		
		else if (kriterium == "in move")
		{
			for (int i = 1; i <= 6; i++)
			{
				// index_of_last_clicked_worldpart is zero-based and button i maps to index i-1, so
				// the clicked part's own button stays off. For example, clicked index 2 hides
				// button 3.
				if (i != Button.index_of_last_clicked_worldpart+1)
				{
					GameObject.Find ("button_world_choose_"+i).GetComponent<scale_by_state>().state = 1;
				
					GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().enabled = true;
					
					Color col2 = Color.white; col2.a = 0;
					GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().color = col2;
					
					
					GameObject.Find ("button_world_choose_"+i).GetComponent<Pulzovanie3>().enabled = true;
					GameObject.Find ("button_world_choose_"+i).GetComponent<SphereCollider>().enabled = true;
				}
			}
			
		
			umiestni_tlacitka_okolo_planety_in();
			
			
		}
		
		
		else if (kriterium == "out move")
		{
			for (int i = 1; i <= 6; i++)
			{
				// Here button i stands for outer slot i+6, so the clicked outer part is skipped.
				// For example, clicked index 8 skips i=3, because 3+6 equals 8+1.
				if (i+6 != Button.index_of_last_clicked_worldpart+1)
				{
					// && binds tighter than ||, so this reads A || (B && (C || D)). If the clicked
					// part's saved slot is empty, the button lights with no other check. Otherwise
					// the clicked part's element field must share an element with inner slot i-1.
					// In addition, the target outer slot (index i+5) must be empty, or share an
					// element with the inner slot six below the clicked part.
					if (
					
					
						PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+(Button.index_of_last_clicked_worldpart)) == string.Empty
						||
						
						BM_MANAGER.obsahuju_dva_retazce_aspom_jeden_spolocny_element(	(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+(Button.index_of_last_clicked_worldpart)).Split(',')[1]) ,
					                                                             		(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+(i-1)).Split(',')[1]) 							)
						
						&&
						(
						PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+(i+6-1)) == string.Empty
						||
						
						BM_MANAGER.obsahuju_dva_retazce_aspom_jeden_spolocny_element(	(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+(Button.index_of_last_clicked_worldpart-6)).Split(',')[1]) ,
					                                                             		(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+(i-1+6)).Split(',')[1])							)
						
						
						)
					
					
					)
					
					{
						GameObject.Find ("button_world_choose_"+i).GetComponent<scale_by_state>().state = 1;
				
						GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
						GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().enabled = true;
						
						Color col2 = Color.white; col2.a = 0;
						GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().color = col2;
						
						
						GameObject.Find ("button_world_choose_"+i).GetComponent<Pulzovanie3>().enabled = true;
						GameObject.Find ("button_world_choose_"+i).GetComponent<SphereCollider>().enabled = true;
					
					}
				}
			}
			
			umiestni_tlacitka_okolo_planety_out();
		}
		
		
		
		
	}
	
	
	
	/// <summary>
	/// Resets all seven buttons to state 0 and turns off pulsing and clicking. The B1/B2 renderers
	/// are left as they are.
	/// </summary>
	public static void vypni_tlacitka_okolo_planety ()
	{
		for (int i = 1; i <= 7; i++)
		{
			GameObject.Find ("button_world_choose_"+i).GetComponent<scale_by_state>().state = 0;
			
			GameObject.Find ("button_world_choose_"+i).GetComponent<Pulzovanie3>().enabled = false;
			GameObject.Find ("button_world_choose_"+i).GetComponent<SphereCollider>().enabled = false;
		}
	}
	
	
	
	
	/// <summary>
	/// Inner ring: button i goes to bg_i_placement's x and y with a fixed z of -70, then the
	/// sprites are refreshed.
	/// </summary>
	public static void umiestni_tlacitka_okolo_planety_in()
	{
		posledne_umiestnenie_chooseov = "in";
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find ("button_world_choose_"+i).transform.position = ALL.newVector3( GameObject.Find("bg_"+i+"_placement").transform.position.x , GameObject.Find("bg_"+i+"_placement").transform.position.y , -70f);
		}
		
		tlacitka_okolo_planety_nastavenie_spritov();
	}
	
	
	/// <summary>
	/// Outer ring: placements bg_7 to bg_12 map back to buttons 1–6 through i-6, so bg_9 holds
	/// button 3.
	/// </summary>
	public static void umiestni_tlacitka_okolo_planety_out()
	{
		posledne_umiestnenie_chooseov = "out";
		for (int i = 7; i <= 12; i++)
		{
			GameObject.Find ("button_world_choose_"+(i-6)).transform.position = ALL.newVector3( GameObject.Find("bg_"+i+"_placement").transform.position.x , GameObject.Find("bg_"+i+"_placement").transform.position.y , -70f);
		}
		
		tlacitka_okolo_planety_nastavenie_spritov();
	}
	
	/// <summary>
	/// The middle spot holds only button 7 at bg_13_placement. Unlike the other placers, this one
	/// does not refresh sprites.
	/// </summary>
	public static void umiestni_tlacitka_okolo_planety_mid()
	{
		print ("umiestni_tlacitka_okolo_planety_mid");
		posledne_umiestnenie_chooseov = "mid";
		
		GameObject.Find ("button_world_choose_"+7).transform.position = ALL.newVector3( GameObject.Find("bg_"+13+"_placement").transform.position.x , GameObject.Find("bg_"+13+"_placement").transform.position.y , -70f);
	}
	
	/// <summary>
	/// Picks the B1/B2 sprite pair for buttons 1–6 from last_selected_vyhra. Any value other than
	/// attack, defense or steal, null included, gets the default pair. Button 7 is never changed
	/// here.
	/// </summary>
	public static void tlacitka_okolo_planety_nastavenie_spritov()
	{
		for (int i = 1; i <= 6; i++)
		{
			if (last_selected_vyhra == "attack")
			{
				GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.sr_choose_attack_0;
				
				GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.sr_choose_attack_1;
			}
			
			else if (last_selected_vyhra == "defense")
			{
				GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.sr_choose_defense_0;
				
				GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.sr_choose_defense_1;
			}
			
			else if (last_selected_vyhra == "steal")
			{
				GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.sr_choose_steal_0;
				
				GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.sr_choose_steal_1;
			}
			
			else
			{
				GameObject.Find ("button_world_choose_"+i).transform.Find("B1").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.sr_choose_default_0;
				
				GameObject.Find ("button_world_choose_"+i).transform.Find("B2").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.sr_choose_default_1;
			}
		}
	}
	
	/// <summary>
	/// Fills the info window's slots element_0 to element_5. It first clears all six, then writes
	/// one slot per distinct element letter, case-insensitively, and then one slot per upgrade type
	/// present. k carries across both loops, so upgrades follow the elements. The distinct elements
	/// plus the upgrade types present must fit in the six slots.
	/// </summary>
	public static void player_worldparts_info_show (GameObject obj, string elements, string upgrades)
	{
		Transform okno = GameObject.Find ("player_worldparts_info").transform;
		for (int i = 0; i < 6; i++)
		{
			okno.Find ("element_"+i).GetComponent<SpriteRenderer>().enabled = false;
			okno.Find ("element_"+i).Find ("element_"+i+"_txt").GetComponent<TextMesh>().text = string.Empty;
		}
		
		int k = 0;
		string druhy = ALL.remove_duplicate_chars_in_string (elements.ToUpper());
		for (int i = 0; i < druhy.Length; i++, k++)
		{
			okno.Find ("element_"+k).GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.shop_item_elements_list[premen_element_na_index(druhy[i])];
			okno.Find ("element_"+k).GetComponent<SpriteRenderer>().enabled = true;
			// Counts a letter by splitting: for "AAB", splitting on 'A' gives three pieces, so the
			// count is 2.
			okno.Find ("element_"+k).Find ("element_"+k+"_txt").GetComponent<TextMesh>().text = string.Empty + (elements.ToUpper().Split(druhy[i]).Length - 1);
			okno.Find ("element_"+k).Find ("element_"+k+"_txt").GetComponent<TextMesh>().color = ALL.element_text_colors[premen_element_na_index(druhy[i])];
		}
		
		for (int u = 1; u <= 3; u++)
		{
			// Upgrade u is character u-1 of "cmh" (c, m, h), and its icon is upgrade_icon_list[u],
			// using indexes 1 to 3. For example, "cCh" gives c:2, skips m, then h:1, filling two
			// slots.
			int pocet = upgrades.ToLower().Split("cmh"[u-1]).Length - 1;
			if (pocet > 0)
			{
				okno.Find ("element_"+k).GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.upgrade_icon_list[u];
				okno.Find ("element_"+k).GetComponent<SpriteRenderer>().enabled = true;
				okno.Find ("element_"+k).Find ("element_"+k+"_txt").GetComponent<TextMesh>().text = string.Empty + pocet;
				okno.Find ("element_"+k).Find ("element_"+k+"_txt").GetComponent<TextMesh>().color = Color.white;
				k++;
			}
		}
	}
	
	
	
	
	
	
	
	
	
	public void delayed_event_start()
	{
		
		print ("prebiehajuci_event ["+prebiehajuci_event+"]");
		
		// The event index is the text after the 't'. "event2".Split('t') gives "even" and "2", so
		// WORLD_eventy[2] is spawned.
		GameObject tmp_event = Instantiate(WORLD_eventy[ int.Parse(prebiehajuci_event.Split('t')[1]) ], ALL.newVector3(0,0,0), new Quaternion());
		
		tmp_event.transform.parent = Camera.main.transform;
		
		// The event is parented to the main camera and placed 200 units ahead in local space, so
		// it follows the camera.
		tmp_event.transform.localPosition = ALL.newVector3(0,0,200);
		
		if (prebiehajuci_event == "event0")
		{	
			create_microEVENT("oblaky24_harder");
			
			FX_lightning_obj_ref.GetComponent<ParticleSystem>().enableEmission = true;
		}
		
		if (prebiehajuci_event == "event1")
		{
			
		}
		
		if (prebiehajuci_event == "event2")
		{
			create_microEVENT("nature_all");
		}
		
		// These side effects run for every event. The started flag is set last, after the collider
		// and soundtrack changes.
		GameObject.Find("antiworld_collision").GetComponent<BoxCollider>().enabled = true;
		
		ALL.SOUNDTRACK_LINK.event_speed_up = true;
		
		prebiehajuci_event_started = true;
	}
	
	public void delayed_button_koleso_UP()
	{
		// Only sets the goTo2 state on button_koleso_BFB to 0.
		GameObject.Find ("button_koleso_BFB").GetComponent<goTo2>().state = 0;
	}
	
	public void delayed_defense_show()
	{
		GameObject.Find ("WORLD").GetComponent<ShieldManager>().turn_on_player_shields();
	}

	
	public string time_prepocet (float _time)
	{
		// Every unit rounds up. For example, 59.5 gives "60 Sec." rather than a minute, 61 gives
		// "2 Min.", 3600 gives "1 Hr." and 3601 gives "2 Hrs.".
		if (_time < 60)			return Mathf.Ceil(_time)+" Sec.";
		
		else if (_time < 60*60) return Mathf.Ceil(_time/60) + " Min.";
		
		else 					
						
						if (Mathf.Ceil(_time/3600) == 1) 	return Mathf.Ceil(_time/3600) + " Hr.";
						
						else 						return Mathf.Ceil(_time/3600) + " Hrs.";
	}
	
	/// <summary>
	/// Reuses the field newVector3_pom to build the result. Vector3 is a struct, so each caller
	/// still gets its own copy.
	/// </summary>
	public Vector3 newVector3 (float x, float y, float z)
	{
		newVector3_pom.x = x;
		newVector3_pom.y = y;
		newVector3_pom.z = z;
		return newVector3_pom;
	}
	
	
	/// <summary>
	/// Sets each shop's notification to match BM_MANAGER's flags. The middle shop uses
	/// Button.set_blikanie on button_koleso. The left and right shops toggle their B3 child's
	/// renderer, Pulzovanie3 and goTo2 (enabled and state 1 or 0) together.
	/// </summary>
	public void skontroluj_ci_je_nieco_nove_v_shopoch()
	{
		if (BM_MANAGER.NEW_ITEM_IN_MIDDLE_SHOP)
		{
			GameObject.Find ("button_koleso").GetComponent<Button>().set_blikanie(true); 
		}
		else
		{
			GameObject.Find ("button_koleso").GetComponent<Button>().set_blikanie(false); 
		}
		
		if (BM_MANAGER.NEW_ITEM_IN_LEFT_SHOP)
		{
			GameObject.Find ("button_shop_lavy").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = true;
			
			GameObject.Find ("button_shop_lavy").transform.Find("B3").GetComponent<Pulzovanie3>().enabled = true;
			
			GameObject.Find ("button_shop_lavy").transform.Find("B3").GetComponent<goTo2>().enabled = true;
			GameObject.Find ("button_shop_lavy").transform.Find("B3").GetComponent<goTo2>().state = 1; 
		}
		else
		{
			GameObject.Find ("button_shop_lavy").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = false;
			
			GameObject.Find ("button_shop_lavy").transform.Find("B3").GetComponent<Pulzovanie3>().enabled = false;
			
			GameObject.Find ("button_shop_lavy").transform.Find("B3").GetComponent<goTo2>().enabled = false;
			GameObject.Find ("button_shop_lavy").transform.Find("B3").GetComponent<goTo2>().state = 0; 
		}
		
		
		if (BM_MANAGER.NEW_ITEM_IN_RIGHT_SHOP)
		{
			GameObject.Find ("button_shop").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = true;
			
			GameObject.Find ("button_shop").transform.Find("B3").GetComponent<Pulzovanie3>().enabled = true;
			
			GameObject.Find ("button_shop").transform.Find("B3").GetComponent<goTo2>().enabled = true;
			GameObject.Find ("button_shop").transform.Find("B3").GetComponent<goTo2>().state = 1; 
		}
		else
		{
			GameObject.Find ("button_shop").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = false;
			
			GameObject.Find ("button_shop").transform.Find("B3").GetComponent<Pulzovanie3>().enabled = false;
			
			GameObject.Find ("button_shop").transform.Find("B3").GetComponent<goTo2>().enabled = false;
			GameObject.Find ("button_shop").transform.Find("B3").GetComponent<goTo2>().state = 0; 
		}
		
	}
	
	
	public void click(Vector3 pos)
	{
		click ();
	
		// Moves the effect last stored in cfx to the clicked point, 0.21 in front, so one of the
		// FX_TEXT methods must have set cfx first.
		cfx.transform.position = pos + newVector3(0,0,-0.21f);
		
		if (special_slow_number) 
		{
			// A third of the rise speed, so 0.0028 becomes about 0.00093.
			cfx.GetComponent<UpAndFade>().move_up /= 3;
		}
	}
	
	
	
	public void click()
	{
		
	}
	
	
	public void FX_TEXT(string txt)
	{
		cfx = Instantiate (clickFX);	
		// Placed 0.3 in front of button_ball and scaled to 0.23 of the prefab's size.
		cfx.transform.position = GameObject.Find ("button_ball").transform.position + newVector3(0,0,-0.3f);
		cfx.GetComponent<TextMesh>().text = txt;
		cfx.transform.localScale *= 0.23f;
	}
	
	public void FX_TEXT_madball(Vector3 pos)
	{
		cfx = Instantiate (clickFX);	
		cfx.transform.position = pos + newVector3(0,0,-0.3f);
		
		
		// The integer Random.Range excludes its upper bound, so tmp is 0 to 4 and every value has
		// a case.
		int tmp = UnityEngine.Random.Range(0,5);
		string tmp_str = "";
		switch (tmp)
		{
		case 0: tmp_str = "Argh!"; break;
		case 1: tmp_str = "Wrrr!"; break;
		case 2: tmp_str = "Gahr!"; break;
		case 3: tmp_str = "Ssssss!"; break;
		case 4: tmp_str = "No!"; break;
		
		}
		
		cfx.GetComponent<TextMesh>().text = tmp_str;
		// Averaging black and red gives (0.5, 0, 0, 1): a dark red at full alpha, since both
		// colours have alpha 1.
		cfx.GetComponent<TextMesh>().color = (Color.black + Color.red)/2;
		cfx.transform.localScale *= 0.3f;
	}
	
	public void FX_TEXT_tentacle(Vector3 pos)
	{
		cfx = Instantiate (clickFX);	
		cfx.transform.position = pos + newVector3(0,0,-0.3f);
		
		int tmp = UnityEngine.Random.Range(0,5);
		string tmp_str = "";
		switch (tmp)
		{
		case 0: tmp_str = "Blurp!"; break;
		case 1: tmp_str = "Whisss!"; break;
		case 2: tmp_str = "Flop!"; break;
		case 3: tmp_str = "Bzzzz!"; break;
		case 4: tmp_str = "Chsss!"; break;
		}
		
		cfx.GetComponent<TextMesh>().text = tmp_str;
		cfx.GetComponent<TextMesh>().color = (Color.black + Color.green)/2;
		cfx.transform.localScale *= 0.3f;
	}
	
	public void FX_TEXT_ADV(string txt)
	{
		// Instantiate runs the new object's Awake and OnEnable before it returns, so any component
		// reading ignore_UpAndFade_pocet then sees true. The flag is cleared once setup ends.
		ignore_UpAndFade_pocet = true;
		
		cfx = Instantiate (clickFX);	
		
		// Placed relative to the camera and then parented to it, so the text stays in view while
		// the camera moves.
		cfx.transform.position = Camera.main.transform.position + newVector3(0,3.5f,24.3f);
		
		cfx.GetComponent<TextMesh>().text = txt;
		cfx.GetComponent<UpAndFade>().move_up = 0.0032f;
		cfx.GetComponent<UpAndFade>().alpha_multiply = 0.7f;
		
		cfx.transform.localScale *= 0.5f;
		
		cfx.GetComponent<TextMesh>().color = c_gold;
	
		
		cfx.transform.parent = Camera.main.transform;
		ignore_UpAndFade_pocet = false;
	}
	
	public void FX_TEXT_ADV_MEDZI(string txt, Vector3 vec)
	{
		ignore_UpAndFade_pocet = true;
		
		cfx = Instantiate (clickFX);	
		cfx.transform.position = vec + newVector3(0,0,-24f);
		cfx.GetComponent<TextMesh>().text = txt;
		cfx.GetComponent<UpAndFade>().move_up = 0.0028f;
		cfx.GetComponent<UpAndFade>().alpha_multiply = 0.2f;
		
		cfx.transform.localScale *= 0.5f;
		
		cfx.GetComponent<TextMesh>().color = (c_gold + Color.red)/2;
		ignore_UpAndFade_pocet = false;
	}
	
	public void FX_TEXT_ADV_VPREDU(string txt, Vector3 vec)
	{
		ignore_UpAndFade_pocet = true;
		
		cfx = Instantiate (clickFX);	
		// Adding -64 - vec.z puts the text at world z -64 whatever vec.z is. Assigning parent
		// keeps that world position.
		cfx.transform.position = vec + newVector3(0,0,-64f - vec.z);
		cfx.transform.parent = ALL.WORLD_LINK;
		cfx.GetComponent<TextMesh>().text = txt;
		cfx.GetComponent<UpAndFade>().move_up = 0.0028f;
		cfx.GetComponent<UpAndFade>().alpha_multiply = 0.7f;
		
		
		cfx.transform.localScale *= 0.5f;
		
		cfx.GetComponent<TextMesh>().color = Color.yellow;
		ignore_UpAndFade_pocet = false;
	}
	
	public void SHOW_TEXT(Vector3 pos, bool madball, float hodnota)
	{
		cfx = Instantiate (clickFX);	
		cfx.transform.position = pos + newVector3(0,0,-80f);
		// The scale is set absolutely to 0.02 rather than multiplied, and the text shows the value
		// with a leading plus.
		cfx.transform.localScale = Vector3.one * 0.02f;
		cfx.GetComponent<TextMesh>().text = "+" +hodnota;
	}
	
	public void actualize_shoplist_RIGHT_BAZZAR()
	{
		current_shoplist = new List<string>();
		// current_shoplist now refers to the same list object as
		// BM_MANAGER.current_bazzar_itemlist, so later changes to either show in both.
		current_shoplist = BM_MANAGER.current_bazzar_itemlist;
	}
	
	public void deactivate_bazzar_pooled_items(int max)
	{
		// Only pooled items from index max onward are parked at local x 1000 with their timer
		// disabled. For example, max 3 with five items parks indexes 3 and 4, and items below max
		// are left untouched.
		for (int i = max; i < pooling_objekty_bazzaru.Count; i++)
		{
			
			pooling_objekty_bazzaru[i].transform.localPosition = newVector3(1000,0,0);
			pooling_objekty_bazzaru[i].GetComponent<BazzarItem_TimeCheck>().enabled = false;
		}
	}
}
