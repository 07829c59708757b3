/*
 * Syncs the player's worlds between PlayerPrefs and the scene. Each world has 13 saved slot
 * strings under "player_world_W_index_I". set_world_look and set_world_look_special turn these
 * into sprites, positions and a special prefab on the WORLD object and its children.
 * refresh_player_elements counts the element letters in those strings to derive per-element
 * capacities. add_element_to_player checks these capacities before raising stored counts, and the
 * crafted-elements panel shows them. Other entry points redraw a chosen or random world for
 * battles, clear an attacked slot, and sway or level the object every physics step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WORLD_MANAGER : MonoBehaviour {
	/// <summary>
	/// Static and shared by all instances, so attack_playerov_item and refresh_player_elements read
	/// it without a reference; Start loads it from PlayerPrefs.
	/// </summary>
	public static int CURRENT_WORLD;
	/// <summary>
	/// Per-element capacity, indexed 0..5 in the N, D, F, L, T, S order of get_element_index;
	/// refresh_player_elements fills it with twice the letter count.
	/// </summary>
	public List<int> elements;
	/// <summary>
	/// Copy of the stored "player_ELEMENTS" counts, taken at the end of refresh_player_elements.
	/// </summary>
	public List<int> elements_unused;
	/// <summary>
	/// Letters gathered from the current world's slots 0..5 only, snapshotted partway through
	/// refresh_player_elements.
	/// </summary>
	public string elements_in_only;
	
	public Sprite[] grafika_in;
	public Sprite[] grafika_out;
	public Sprite[] grafika_mid_shop_only;
	public GameObject[] grafika_special;
	public float[] grafika_mid_shop_only_scale;
	public float[] grafika_mid_shop_posuv_Z;
	/// <summary>
	/// While true FixedUpdate sways the object; when false it eases the rotation back to level.
	/// </summary>
	public bool pohupovanie = true;
	/// <summary>
	/// Sway phase in radians, advanced 0.005 per physics step.
	/// </summary>
	private float pohup_uhol = 0;
	
	
	public GameObject WORLD_FX_PREFAB;
	/// <summary>
	/// Element indices sorted by stored count, highest first, rebuilt on every crafted-panel
	/// update.
	/// </summary>
	List<int> poradie_i = null;
	public static int pom_int3;

	string missions_elements_in_use;
	int pom_int = 0;
	GameObject _obj = null;

	public string prev_obj = ""; //kvoli simulatoru

	// Use this for initialization
	void Start () {
		// Six zeros so refresh_player_elements and the panel can index 0..5 before anything is
		// counted.
		elements = new List<int>(); elements.Add(0); elements.Add(0); elements.Add(0); elements.Add(0); elements.Add(0); elements.Add(0);
		elements_unused = new List<int>(); elements_unused.Add(0); elements_unused.Add(0); elements_unused.Add(0); elements_unused.Add(0); elements_unused.Add(0); elements_unused.Add(0);
		CURRENT_WORLD = PlayerPrefs.GetInt("player_CURRENT_WORLD");
		refresh_current_world_visual();

		PlayerPrefs.SetInt("player_energy_upgrades_0", 7);
		PlayerPrefs.SetInt("player_energy_upgrades_1", 7);
		PlayerPrefs.SetInt("player_energy_upgrades_2", 7);
	}

	/// <summary>
	/// Fills up to six slots "elementy_1".."elementy_6" under object_name with the elements whose
	/// capacity is nonzero, showing "stored/capacity". Filled slots are packed from slot 1 whatever
	/// the element index. posuvny_nasobok scales the spacing between them.
	/// </summary>
	public void visual_update_CRAFTED_ELEMENTS_INFO(string object_name, float posuvny_nasobok){
		// Capacities must be current before they are compared and shown below.
		refresh_player_elements();

		int i_slot;
		// Clears every slot first, so elements whose capacity dropped to zero disappear.
		for (i_slot = 1; i_slot <= 6; i_slot++){
			GameObject.Find(object_name).transform.Find("elementy_" + i_slot).GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find(object_name).transform.Find("elementy_" + i_slot).transform.Find("txt").GetComponent<TextMesh>().text = "";
		}
		GameObject.Find(object_name).transform.Find("bg").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find(object_name).transform.Find("txt").GetComponent<MeshRenderer>().enabled = true;

		int i_pom1 = 1;
		float add_distance_X = 0;
		float mnoziteĺ;
		int player_element_count = 0;
		for (int i_x = 1; i_x <= 6; i_x++){ //zisti ci mam aspon jeden element
				if (elements[i_x - 1] != 0){
					player_element_count++;
				}
		}
		// Spacing factor: 1.8 when all six elements are shown, so the full row is tighter;
		// otherwise 2.
		if (player_element_count == 6){
			mnoziteĺ = 1.8f;
		}else{
			mnoziteĺ = 2f;
		}

		poradie_i = new List<int>();
		// Selection sort. Each pass takes the unpicked index with the largest stored count. The
		// strict ">" makes ties go to the lower index, e.g. counts {2,5,5,0,1,0} give order
		// 1,2,0,4,3,5.
		for (int i_x = 0; i_x < 6; i_x++){
			ALL.pom_int = -1;
			for (int i = 0; i < 6; i++){
				if (PlayerPrefs.GetInt("player_ELEMENTS" + i) > ALL.pom_int && !poradie_i.Contains(i)){
					ALL.pom_int = PlayerPrefs.GetInt("player_ELEMENTS" + i);
					ALL.pom_int2 = i;
				}
			}
			poradie_i.Add(ALL.pom_int2);
		}

		for (int i_x = 0; i_x < 6; i_x++){
			int i = poradie_i[i_x]+1;
				if (elements[i - 1] != 0){
					// Clamps the saved count down to the capacity, writing it back, so a shrunken
					// capacity also trims the stored amount.
					if (PlayerPrefs.GetInt("player_ELEMENTS" + (i-1))> elements[i-1]){
						PlayerPrefs.SetInt("player_ELEMENTS" + (i-1), elements[i-1]);
					}
					GameObject.Find(object_name).transform.Find("elementy_" + i_pom1).GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find(object_name).transform.Find("elementy_" + i_pom1).GetComponent<SpriteRenderer>().sprite = Camera.main.GetComponent<GameEngine>().shop_item_elements_list[i-1];
					GameObject.Find(object_name).transform.Find("elementy_" + i_pom1).transform.Find("txt").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("player_ELEMENTS" + (i-1)) + "/" + elements[i-1];

					// A stored count of zero switches to the sprite six entries later in the same
					// list.
					if (PlayerPrefs.GetInt("player_ELEMENTS" + (i-1)) == 0){
						GameObject.Find(object_name).transform.Find("elementy_" + i_pom1).GetComponent<SpriteRenderer>().sprite = Camera.main.GetComponent<GameEngine>().shop_item_elements_list[(i-1)+6];
					}
					
					GameObject.Find(object_name).transform.Find("elementy_" + i_pom1).transform.Find("txt").GetComponent<TextMesh>().color = ALL.element_text_colors[i-1];
					// Earlier slots are drawn larger: slot 1 gets 1.479*1.5*0.8 ≈ 1.775 and slot 6
					// gets 1.479*1.0*0.8 ≈ 1.183.
					GameObject.Find(object_name).transform.Find("elementy_" + i_pom1).transform.localScale = Vector3.one * 1.479f * (1+(6-i_pom1)/10f) * 0.8f;

					
					// Each slot shifts right by the accumulated rendered widths of the slots
					// before it. Those widths are read after their scale was set, so bigger early
					// slots push later ones further.
					if (i_pom1 > 1){
						add_distance_X += GameObject.Find(object_name).transform.Find("elementy_" +(i_pom1-1)).GetComponent<Renderer>().bounds.size.x * posuvny_nasobok;
					}
					GameObject.Find(object_name).transform.Find("elementy_" + i_pom1).transform.localPosition = ALL.newVector3(-4.1f + add_distance_X*mnoziteĺ, -0.068f, -0.02f);
					i_pom1++;
				}
		}
	}

	/// <summary>
	/// Builds a string from GameEngine.premen_index_na_element for every element with nonzero
	/// capacity, in index order. The string goes through the shared ALL.pom_string.
	/// </summary>
	public string get_elements_player_owns_in_string(){
		ALL.pom_string = "";
		for (int i_x = 0; i_x < elements.Count; i_x++){ //len ak mam aj kopu 
			if (elements[i_x] != 0){
				ALL.pom_string += GameEngine.premen_index_na_element(i_x);
			}
		}
		return ALL.pom_string;
	}

	/// <summary>
	/// Adds one to the saved count of element index only if the result stays within the last
	/// computed capacity; e.g. capacity 4 and stored 4 returns false and saves nothing.
	/// </summary>
	public bool add_element_to_player(int index){
		pom_int3 = PlayerPrefs.GetInt("player_ELEMENTS" + index);

		if (pom_int3+1 <= elements[index]){
			PlayerPrefs.SetInt("player_ELEMENTS" + index, pom_int3+1);
			return true;
		}
		return false;
	}

	public void visual_update_STORED_UPGRADES_INFO(){

		for (int i = 0; i < 3; i++){
			GameObject.Find("upgrade_" + (i+1) + "_txt").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt("player_UPGRADES_" + i);
		}

	}

	/// <summary>
	/// Picks the inner, outer or middle sprite array by type; any other type logs a message and
	/// returns null.
	/// </summary>
	public Sprite get_graphic_by_index(string type, int index){
		if (type == "in"){
			return grafika_in[index];
		}else if (type == "out"){
			return grafika_out[index];
		}else if (type == "mid"){
			return grafika_mid_shop_only[index];
		}
		print("problem not recogniyed positioning of item 9(in-out-middle)");
		return null;
	}

	/// <summary>
	/// Recomputes capacities from every saved world except that the current world is read once, on
	/// the z = -1 pass, and skipped when z reaches it. Slot strings are comma-separated: field 1
	/// holds element letters and field 3 holds extra markers.
	/// </summary>
	public void refresh_player_elements(){
		string elementy = string.Empty; //všetko čo môžeme nájsť v aktualnom svete
		int faza = PlayerPrefs.GetInt("Faza hry");
		string elements_string_z_preditemu = "";
			
		int world_index = -2;
		for (int z = -1; z < 5; z++){ //prejdi všetky svety od 0-4(3) a pozri sa na všetky itemy a pozri sa čo je v nich(vsevedecky ale aj tých ktoré postavia neskor.
			
			if (z == CURRENT_WORLD){continue;} //nehladá sa v práve CURRENT_WORLDo svete kvoli simulatoru, updatuje sa vo world update v GameEngine
			
			if (z == -1){ //pre SIMULATOR:
				world_index = CURRENT_WORLD; //prevzatie aktualnych itemov
			}else{
				world_index = z; //prevzatie pre SIMULATOR
			}
			
			for (int i = 0; i < 13; i++){ //pre všetky itemy:
				string object_name = PlayerPrefs.GetString("player_world_" + world_index + "_index_" + i);
				// Empty slots and asteroids contribute no letters.
				if (!object_name.Contains("Asteroid") && object_name != ""){
					elementy += PlayerPrefs.GetString("player_world_" + world_index + "_index_" + i).Split(',')[1];

					if (faza >= 6){ //od 6 sa zacina pocitat aj s prebyvajucimi elementami z predchadzajuceho sveta ako dodatočné elementy do DNA
						elements_string_z_preditemu = PlayerPrefs.GetString("player_world_" + world_index + "_index_" + i).Split(',')[3];

						// From phase 6, an element letter in field 3 counts only when the
						// character before it is L, M or H; e.g. "HNxD" adds N but not D. Starting
						// at 1 keeps p-1 in range.
						for (int p = 1; p < elements_string_z_preditemu.Length; p++){
							if (elements_string_z_preditemu[p] == 'N' 
							 || elements_string_z_preditemu[p] == 'D' 
							 || elements_string_z_preditemu[p] == 'F' 
							 || elements_string_z_preditemu[p] == 'L'
							 || elements_string_z_preditemu[p] == 'T'
							 || elements_string_z_preditemu[p] == 'S'){
								
								if (elements_string_z_preditemu[p-1] == 'L' || elements_string_z_preditemu[p-1] == 'M' || elements_string_z_preditemu[p-1] == 'H'){
									elementy += elements_string_z_preditemu[p];
								}
	
							}
						}
					}
				}

				// The z = -1 pass comes first and elementy starts empty, so after slot 5 it holds
				// exactly the current world's inner-slot letters.
				if (i == 5 && z == -1){
					elements_in_only = elementy;
				}
			}
		}

		// Each letter found is worth two units of capacity, e.g. three N's give elements[0] = 6.
		elements[0] = count('N', elementy) * 2;
		elements[1] = count('D', elementy) * 2;
		elements[2] = count('F', elementy) * 2;
		elements[3] = count('L', elementy) * 2;
		elements[4] = count('T', elementy) * 2;
		elements[5] = count('S', elementy) * 2;		

		for (int i = 0; i < 6; i++){
			elements_unused[i] = PlayerPrefs.GetInt("player_ELEMENTS" + i);
		}
	}

	/// <summary>
	/// Uses the field pom_int as its counter and resets it on each call.
	/// </summary>
	public int count(char c, string text){ pom_int = 0;
		for (int i = 0; i < text.Length; i++){
			if (text[i] == c){
				pom_int++;
			}
		}
		return pom_int;
	}

	/// <summary>
	/// Inverse lookup of the letter order used for capacities; anything other than the six single
	/// letters returns -1.
	/// </summary>
	public static int get_element_index(string c){
		if (c == "N") {
			return 0;
		}else if (c == "D") {
			return 1;
		}else if (c == "F") {
			return 2;
		}else if (c == "L") {
			return 3;
		}else if (c == "T") {
			return 4;
		}else if (c == "S") {
			return 5;
		}else{
			return -1;
		}
	}

	public void _print(){
		for (int i = 0; i < 6; i++){
			print("hrac ma element [" + i +"] = " + elements[i] + "     unused => " + elements_unused[i]);
		}
	}

	/// <summary>
	/// Each step rotates a further sin(phase)/50 degrees about z. Summed over a cycle this is about
	/// 4*(1-cos phase) degrees, so the tilt swings between 0 and about 8 degrees over roughly 1257
	/// steps.
	/// </summary>
	void FixedUpdate () {
		if (pohupovanie){
			pohup_uhol += 0.005f;
			transform.Rotate(ALL.newVector3(0,0,Mathf.Sin(pohup_uhol)/50f));
		}else{
			// Levelling moves the angles 1/15 of the way to the target each step, and stops once
			// the Euler vector is within 0.005 of zero.
			if (transform.eulerAngles.magnitude > 0.005f){
				// Angles above 180 aim at 359.99 instead of 0, so the object returns forward
				// rather than sweeping back through 180; e.g. z = 350 becomes about 350.67.
				if (transform.eulerAngles.z > 180){
					transform.eulerAngles = (transform.eulerAngles*14 + ALL.newVector3(0,0,359.99f))/15;
				}else{
					transform.eulerAngles = (transform.eulerAngles*14 + Vector3.zero)/15;
				}
			}
		}
	}

	/// <summary>
	/// Redraws the current world from PlayerPrefs. Slots 0..5 map to "bg_1".."bg_6" under WORLD.
	/// Slots 6..11 map to "bg_7".."bg_12", each found under inner object "bg_(i-5)". Slot 12 is the
	/// special middle item.
	/// </summary>
	public void refresh_current_world_visual(){
		for (int i = 0; i < 13; i++){
			if (i < 12){
				if (i < 6){
					_obj = GameObject.Find("WORLD");
				}else{
					_obj = GameObject.Find("WORLD").transform.Find("bg_" + (i + 1 - 6)).gameObject;
				}

				// Scale is reset before set_world_look because the asteroid, empty and inner cases
				// derive scale or depth from it.
				_obj.transform.Find("bg_" + (i+1)).transform.localScale = Vector3.one;
				set_world_look(_obj.transform, i, PlayerPrefs.GetString("player_world_" + CURRENT_WORLD + "_index_" + i)); //refresh len aktualny svet
			}else{
				set_world_look_special(GameObject.Find("WORLD").transform, PlayerPrefs.GetString("player_world_" + CURRENT_WORLD + "_index_" + i)); //refresh len aktualny svet
			}
		}

		ALL.WORLD_auto_sizer_LINK.set_shields_automaticaly();

		// Only when the left shop list was last open is the crafted-elements panel refreshed and
		// its goTo2 state set to 1.
		if (GameEngine.last_opened_shoplist_is_right == false){
			ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
			GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 1;
		}
	}



	//kvoli bojom:
	public void set_RANDOM_world_visual(GameObject world, Color c){
		// Fills the twelve ring slots with random buildable bazaar items, inner ones for slots
		// 0..5 and outer ones for 6..11. The special slot 12 is left as it is.
		for (int i = 0; i < 13; i++){
			if (i < 12){
				if (i < 6){
					_obj = world;
					_obj.transform.Find("bg_" + (i+1)).transform.localScale = Vector3.one;
					set_world_look(_obj.transform, i, ALL.BM_MANAGER_LINK.get_bazzar_item(BM_MANAGER.nahodny_index_itemu_ktory_je_mozne_postavit("in")));
				}else{
					_obj = world.transform.Find("bg_" + (i + 1 - 6)).gameObject;
					_obj.transform.Find("bg_" + (i+1)).transform.localScale = Vector3.one;
					set_world_look(_obj.transform, i, ALL.BM_MANAGER_LINK.get_bazzar_item(BM_MANAGER.nahodny_index_itemu_ktory_je_mozne_postavit("out")));
				}
			}
		}

		// The color component reloads its sprite list first, so the newly assigned sprites are
		// included in the recolor.
		world.GetComponent<colorGoTo_all_sprites_inside>().reload_list(true);
		world.GetComponent<colorGoTo_all_sprites_inside>().change_color_to(c);
	}

	/// <summary>
	/// Same slot walk as refresh_current_world_visual but for any world object and saved world
	/// index. The panel update is left out.
	/// </summary>
	public void set_world_visual(GameObject world, int world_index, Color c, bool change_colors = true) {
		for (int i = 0; i < 13; i++){
			if (i < 12){
				if (i < 6){
					_obj = world;
				}else{
					_obj = world.transform.Find("bg_" + (i + 1 - 6)).gameObject;
				}
				_obj.transform.Find("bg_" + (i+1)).transform.localScale = Vector3.one;
				set_world_look(_obj.transform, i, PlayerPrefs.GetString("player_world_" + world_index + "_index_" + i));
			}else{
				set_world_look_special(world.transform, PlayerPrefs.GetString("player_world_" + world_index + "_index_" + i));
			}
		}
		// The true path assumes the color component exists; the false path disables it only when
		// present.
		if (change_colors){
			world.GetComponent<colorGoTo_all_sprites_inside>().reload_list(true);
			world.GetComponent<colorGoTo_all_sprites_inside>().change_color_to(c);
		}else{
			if (world.GetComponent<colorGoTo_all_sprites_inside>() != null){
				world.GetComponent<colorGoTo_all_sprites_inside>().enabled = false;
			}
		}
	}


	//itemy:
	public void set_world_look(Transform obj, int index, string name){ Color c;
		// Color is reset to white first, since the empty inner case later overrides it with a
		// transparent one.
		obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().color = Color.white;

		// Asteroid: fixed sprite 32 at scale 1/1.2. Depth is -scale/10 + index/1000; e.g. index 2
		// gives -0.0833 + 0.002 ≈ -0.081. The index term keeps neighbouring slots off the same
		// depth.
		if (name.Contains("Asteroid")) {
			obj.Find("bg_" + (index + 1)).transform.localScale = Vector3.one / 1.2f;
			obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().sprite = grafika_in[32]; //asteroid
			obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().enabled = true;
			if (obj.Find("bg_" + (index + 1)).GetComponent<SphereCollider>() != null){
				obj.Find("bg_" + (index + 1)).GetComponent<SphereCollider>().enabled = true;
			}
			obj.Find("bg_" + (index + 1)).transform.localPosition = Vector3.zero + ALL.newVector3(obj.Find("bg_" + (index + 1)).transform.localPosition.x, obj.Find("bg_" + (index + 1)).transform.localPosition.y, -(obj.Find("bg_" + (index + 1)).transform.localScale.x)/10f + index/1000f);
		}else if (name == ""){
			if (obj.Find("bg_" + (index + 1)).GetComponent<SphereCollider>() != null){
				obj.Find("bg_" + (index + 1)).GetComponent<SphereCollider>().enabled = false;
			}
			obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().enabled = false;
			if (index < 6){
				obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().sprite = grafika_in[0];
				obj.Find("bg_" + (index + 1)).transform.localScale = Vector3.one / 1.4f;

				obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().enabled = false;
				c = Color.white;	
				c.a = 0;
				obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().color = c;
			}else{
				if (obj.Find("bg_" + (index + 1) + "_shade") != null){
					obj.Find("bg_" + (index + 1) + "_shade").GetComponent<SpriteRenderer>().enabled = false;
				}	
				obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().sprite = null;
			}
		}else if (index < 6){
			// Field 4 of the slot string indexes the inner sprite array.
			obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().sprite = grafika_in[int.Parse(name.Split(',')[4])];
			obj.Find("bg_" + (index + 1)).transform.localPosition = ALL.newVector3(obj.Find("bg_" + (index + 1)).transform.localPosition.x, obj.Find("bg_" + (index + 1)).transform.localPosition.y, 0);

			obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().enabled = true;
			if (obj.Find("bg_" + (index + 1)).GetComponent<SphereCollider>() != null){
				obj.Find("bg_" + (index + 1)).GetComponent<SphereCollider>().enabled = true;
			}

			// With the scale of one set by the callers, depth comes to -0.1 + index/1000.
			obj.Find("bg_" + (index + 1)).transform.localPosition = Vector3.zero + ALL.newVector3(obj.Find("bg_" + (index + 1)).transform.localPosition.x, obj.Find("bg_" + (index + 1)).transform.localPosition.y, -(obj.Find("bg_" + (index + 1)).transform.localScale.x)/10f + index/1000f);
		}else if (index < 12){
			// Outer slots use field 4 on the outer sprite array.
			obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().sprite = grafika_out[int.Parse(name.Split(',')[4])];
			if (obj.Find("bg_" + (index + 1) + "_shade") != null){
				obj.Find("bg_" + (index + 1) + "_shade").GetComponent<SpriteRenderer>().enabled = true;
			}
			obj.Find("bg_" + (index + 1)).GetComponent<SpriteRenderer>().enabled = true;
			if (obj.Find("bg_" + (index + 1)).GetComponent<SphereCollider>() != null){
				obj.Find("bg_" + (index + 1)).GetComponent<SphereCollider>().enabled = true;
			}
			// Places the outer item at (own placement*1.3 + inner placement*0.7)/2, i.e. 65%
			// toward its own "_placement" marker and 35% toward the paired inner one. Depth is
			// -0.5. The markers are found scene-wide, not under obj.
			obj.Find("bg_" + (index + 1)).transform.localPosition = (
				(ALL.newVector3(
					GameObject.Find("bg_" + (index +1) + "_placement").transform.localPosition.x, 
					GameObject.Find("bg_" + (index +1) + "_placement").transform.localPosition.y, -0.5f)*1.3f + ALL.newVector3(
					GameObject.Find("bg_" + (index + 1 - 6) + "_placement").transform.localPosition.x, 
					GameObject.Find("bg_" + (index + 1 - 6) + "_placement").transform.localPosition.y, -0.5f)*0.7f)/2f);
		}
	
	}


	public void bought_item_at_index(int index, string name){
	}

	/// <summary>
	/// Manages the single "bg_13_special" child. Any existing one is destroyed at once, so a later
	/// Find this frame cannot return it. An empty name just clears it.
	/// </summary>
	public void set_world_look_special(Transform obj, string name){ float a;
		if (name == ""){
			if (obj.Find("bg_13_special") != null){
				DestroyImmediate(obj.Find("bg_13_special").gameObject);
			}
		}else{
			if (obj.Find("bg_13_special") != null){
				DestroyImmediate(obj.Find("bg_13_special").gameObject);
			}
			// Reset to 1.0 here so a previous special item's spacing factor does not carry over.
			WORLD_auto_sizer.oddialenie_mid_item_multiply = 1.0f;
			// The longer test name must be checked before plain "TEST PREUSPORIADANI", which it
			// contains. Both named layouts move the six inner slots onto a hexagon with the
			// offsets doubled, e.g. bg_1 to (1, 2).
			if (name.Contains("TEST PREUSPORIADANI 111111")){ //outbound
				WORLD_auto_sizer.oddialenie_mid_item_multiply = 1.5f;
				a = 2f;
				obj.Find ("bg_1").transform.localPosition = ALL.newVector3(0.5f, 1f,0) * a;
				obj.Find ("bg_2").transform.localPosition = ALL.newVector3(1f,0f, 0) * a;
				obj.Find ("bg_3").transform.localPosition = ALL.newVector3(0.5f,-1f,0) * a;

				obj.Find ("bg_4").transform.localPosition = ALL.newVector3(-0.5f,-1f,0) * a;
				obj.Find ("bg_5").transform.localPosition = ALL.newVector3(-1f,0f, 0) * a;
				obj.Find ("bg_6").transform.localPosition = ALL.newVector3(-0.5f, 1f,0) * a;
			}else if (name.Contains("TEST PREUSPORIADANI")){
			}else if (name.Contains("Nebula Asteroid Field")){
				WORLD_auto_sizer.oddialenie_mid_item_multiply = 1.1f;
				a = 2f;
				obj.Find ("bg_1").transform.localPosition = ALL.newVector3(0.5f, 1f,0) * a;
				obj.Find ("bg_2").transform.localPosition = ALL.newVector3(1.0f, 0f, 0) * a;
				obj.Find ("bg_3").transform.localPosition = ALL.newVector3(0.5f,-1f, 0) * a;
							   
				obj.Find ("bg_4").transform.localPosition = ALL.newVector3(-0.5f,-1, 0) * a;
				obj.Find ("bg_5").transform.localPosition = ALL.newVector3(-1f, 0f, 0) * a;
				obj.Find ("bg_6").transform.localPosition = ALL.newVector3(-0.5f,1f, 0) * a;
			}else{
				// Any other name instantiates the special prefab chosen by field 4. It is scaled
				// by WORLD_MAIN's x scale and pushed back by 4 plus its per-index Z offset, set
				// after parenting so it is relative to obj.
				int index = int.Parse(name.Split(',')[4]);

					_obj = Instantiate(grafika_special[index]); _obj.name = "bg_13_special";
					_obj.transform.localScale = _obj.transform.localScale * GameObject.Find("WORLD_MAIN").transform.localScale.x;
					_obj.transform.parent = obj.transform;
					_obj.transform.localPosition = ALL.newVector3 (0, 0, 4 + grafika_mid_shop_posuv_Z[index]);

				//ak je VsetkoStmavovac.cs script na znemuobjekte troch svetov tak ho tam nastavím
				if (obj.transform.GetComponent<VsetkoStmavovac>() != null){
					obj.transform.GetComponent<VsetkoStmavovac>().set_special_object(obj.gameObject); }
			}
		}
	}



	//bojový systém
	public static void attack_playerov_item(int index){
		// Shows a red effect at the first scene object named for the slot, offset 10 units in z.
		// Then it erases the slot from the current world's save and redraws it as empty. index is
		// expected in 0..11.
		Instantiate(GameObject.FindObjectOfType<GameEngine>().reward_FX_red, GameObject.Find("bg_" + (index + 1)).transform.position + ALL.newVector3(0f, 0, -10), new Quaternion());
		
		PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (index), "");

		if (index < 6){
			ALL.pom_obj = GameObject.Find("WORLD");
		}else{
			ALL.pom_obj = GameObject.Find("WORLD").transform.transform.Find("bg_" + (index + 1 - 6)).gameObject;
		}
		GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().set_world_look(ALL.pom_obj.transform, index, "");
	}
}
