/*
 * Runs a five-reel slot machine scene. Start seeds first-run PlayerPrefs, builds a pool of 30 item
 * objects and pre-runs the reels, and FixedUpdate then calls tick every step to scroll the reels,
 * pace ads, run the exit prompt and check level-ups. A spin goes start_spinning,
 * generate_end_matrix (random grid in sem), check_whole_matrix_wins (up to 20 paylines through
 * fsem and sequence_winnings into the static next_winnings lists), then
 * dopln_postupnosti_nahodnych_itemov, which queues symbols for tick to show. When every reel has
 * slowed, tick schedules claim_reward, fx_delayed and destroy_reward by Invoke, and these pay the
 * money out item by item. Nearly all of this state is static and shared, so the calls must keep
 * that order.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using System.IO;


public class SLOTS : MonoBehaviour {
	
	/// <summary>
	/// Per-tick translation of a reel at full speed; it is negative so the reels move down, and
	/// tick eases each reel toward it or toward 0.
	/// </summary>
	public static float line_speed_max = -0.45f;


	public GameObject item_prefab;
	
	public GameObject mark_prefab;
	public GameObject reward_boom_prefab;
	public GameObject reward_jackpot_prefab;
	
	/// <summary>
	/// Set by start_spinning and cleared by tick once the payouts are scheduled, so each spin's
	/// wins are resolved once.
	/// </summary>
	public static bool resolve_rewards = false;
	
	
	/// <summary>
	/// Spare item objects; tick takes the first entry for a reel and removes it from the list, so
	/// the list must hold an entry whenever tick places an item.
	/// </summary>
	public static List<GameObject> item_pooling;
	/// <summary>
	/// Per reel, the symbol indices (0–9) to show in order; item_pooling_indexes[i] is the position
	/// of the next one tick places on reel i.
	/// </summary>
	public static List<List<int>> poradie;
	
	public List<Sprite> item_sprites;
	
	public static List<int> item_pooling_indexes;
	
	/// <summary>
	/// Current speed of each reel; last_item_objects holds the newest item placed on each reel, and
	/// its height decides when the next one is added.
	/// </summary>
	public static List<float> line_speeds;
	public static List<GameObject> last_item_objects;
	
	/// <summary>
	/// One-shot flag consumed by FixedUpdate, which vibrates for 25 when the "vibration" pref is 0.
	/// </summary>
	public static bool tick_vibration = false;
	
	/// <summary>
	/// 0 means the exit prompt is closed; FixedUpdate counts it down and closes the prompt when it
	/// reaches 0.
	/// </summary>
	public int exit_countdown;
	
	private bool all_items_stable;
	private GameObject pom_obj;
	
	public GoogleAnalyticsV4 _GOOGLE_ANALYTICS;
	
	void Start () {
		
		COLOR_EMPTY = Color.white;
		COLOR_EMPTY.a = 0f;
		
		Application.targetFrameRate = 60;
		
		spinning_in_progress = false;
		
		Button.setAllButtonsInMainHangarActive(GameObject.Find("lines_info_all"), false);
		
		item_pooling = new List<GameObject>();
		for (int i=0;i<30;i++)
		{
			item_pooling.Add(Instantiate(item_prefab));
		}
		
		
		
		// First-run branch: a 0 for "NEW_PLAYER" means no save exists, so starting money, jackpot,
		// daily bonus slots and level thresholds are written once.
		if (PlayerPrefs.GetInt("NEW_PLAYER")==0)
		{
			PlayerPrefs.SetInt("NEW_PLAYER",1);
			set_lines(20);
			set_bet(1);
			PlayerPrefs.SetInt("money",4000);
			PlayerPrefs.SetInt("jackpot",10000);
			PlayerPrefs.SetInt("world",0);
			PlayerPrefs.SetInt("current daily bonus",1);
			
			for (int i=1;i<=5;i++)
			{
				PlayerPrefs.SetInt("daily bonus "+i,0);
			}
			
			PlayerPrefs.SetInt("level",0);
			PlayerPrefs.SetInt("spin_counter",0);
			PlayerPrefs.SetInt("levelup_req_spins_"+0,10);
			// Each level needs min(prev + 150, prev * 1.3 + 10) spins, truncated: 10 → min(160,
			// 23) = 23 → min(173, 39.9) = 39. Growth stays at 30% plus 10 until prev passes about
			// 467, then it is a flat 150 per level.
			for (int i=1;i<300;i++)
			{
				PlayerPrefs.SetInt("levelup_req_spins_"+i, (int)(Mathf.Min(PlayerPrefs.GetInt("levelup_req_spins_"+(i-1)) + 150, PlayerPrefs.GetInt("levelup_req_spins_"+(i-1)) * 1.3f +10))) ;
			}
			
			
			
			
		}
		
		
		refresh_bet();
		refresh_lines();
		refresh_jackpot();
		refresh_money();
		refresh_free_spins();
		
		
		
		prve_umiestnenie_itemov();
		
		
		// Advances the reel animation 2500 steps at once; fu stays false, so no sound, stability
		// check or reward handling runs here.
		for (int i=0;i<2500;i++)
		{
			tick();
		}
		
		
		close_lines_info_bocne();
		
		Priprav_inter_reklamu();
		
		// Random.Range with ints excludes the upper bound, so the first interstitial is due 60–119
		// seconds after start.
		adtime = Time.time + Random.Range(60,120);
		adtime_voluntary = Time.time + TIME_BETWEEN_FREE_SPIN_ADS;
		
		Button.setAllButtonsInMainHangarActive("button_free_spins", false);
		
		
		Button.refresh_options();
		
		// Needs a scene object named "GAv4" that carries the analytics component.
		_GOOGLE_ANALYTICS = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
		_GOOGLE_ANALYTICS.LogEvent(Application.productName + Application.version,"start aplikacie","start", 1);
	}
	
	/// <summary>
	/// Six entries per symbol, read at symbol * 6 + run length (1–5): for symbol 0, runs of 1 or 2
	/// pay 0, 3 pays 4, 4 pays 20, 5 pays 60. The -1 at the end marks the jackpot for five of
	/// symbol 9.
	/// </summary>
	public static int[] paytable_list = {
		0,0,0,
		4,20,60,
		0,0,0,
		5,25,75,
		0,0,0,
		6,35,90,
		0,0,0,
		7,42,110,
		0,0,0,
		8,50,150,
		0,0,0,
		10,50,200,
		0,0,0,
		15,75,300,
		0,0,0,
		25,100,500,
		0,0,0,
		30,150,750,
		0,0,0,
		50,500,-1
		
	};
	
	
	public static void set_bet(int bet)
	{
		PlayerPrefs.SetInt("bet",bet);
		// The label shows bet and total, and the total depends on "lines", so it is rebuilt
		// whenever either changes.
		refresh_bet();
	}
	/// <summary>
	/// Besides storing the count, shows the line indicators with the new one highlighted and hides
	/// them 3.25 s later; CancelInvoke first makes repeated changes restart that timer.
	/// </summary>
	public void set_lines(int lines)
	{
		PlayerPrefs.SetInt("lines",lines);
		refresh_lines();	
		
		close_lines_info_bocne();
		show_lines_info_bocne(lines);
		CancelInvoke("close_lines_info_bocne");
		Invoke("close_lines_info_bocne",3.25f);
	}
	public static void refresh_bet()
	{
		// Format is "Nx ~ T" with T = 2 * bet * lines; bet 5 and 20 lines gives "5x ~ 200".
		GameObject.Find("txt_total_bet").GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("bet") +"x ~ "+ (2*( PlayerPrefs.GetInt("bet") * PlayerPrefs.GetInt("lines")));
		
		
		// Reads the total back as the third space-separated token, so the label format above must
		// keep its two spaces; totals of 100 or more get the smaller font.
		int total_to_bet = int.Parse( (GameObject.Find("txt_total_bet").GetComponent<TextMesh>().text.Split(' '))[2]);
		if (total_to_bet>=100)
		{ GameObject.Find("txt_total_bet").GetComponent<TextMesh>().fontSize = 150; }
		else
		{ GameObject.Find("txt_total_bet").GetComponent<TextMesh>().fontSize = 190; }
	}
	public static void refresh_lines()
	{
		GameObject.Find("txt_lines").GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("lines");
	}
	
	
	
	
	/// <summary>
	/// With -1 every active line is shown at its own color; otherwise the chosen line gets alpha 1
	/// and the rest 0.25, and 20 counts as choosing all of them. COLOR_EMPTY is only scratch space
	/// here.
	/// </summary>
	public void show_lines_info_bocne(int last_one = -1)
	{
		int lines = PlayerPrefs.GetInt("lines");
		for (int i=1;i<=lines;i++)
		{
			if (last_one == -1)
			{
				GameObject.Find("lines_info_all").transform.Find ("" + i).GetComponent<SpriteRenderer>().enabled = true;
			}
			else
			{
				GameObject.Find("lines_info_all").transform.Find ("" + i).GetComponent<SpriteRenderer>().enabled = true;
				if (i == last_one  || last_one == 20)
				{
					
					
					COLOR_EMPTY = GameObject.Find("lines_info_all").transform.Find ("" + i).GetComponent<SpriteRenderer>().color;
					COLOR_EMPTY.a = 1f;
					GameObject.Find("lines_info_all").transform.Find ("" + i).GetComponent<SpriteRenderer>().color = COLOR_EMPTY; ; 
				}
				else
				{
					COLOR_EMPTY = GameObject.Find("lines_info_all").transform.Find ("" + i).GetComponent<SpriteRenderer>().color;
					COLOR_EMPTY.a = 0.25f;
					GameObject.Find("lines_info_all").transform.Find ("" + i).GetComponent<SpriteRenderer>().color = COLOR_EMPTY; ; 
				}
			}
		}
		GameObject.Find("lines_info_0").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("lines_info_1").GetComponent<SpriteRenderer>().enabled = true;
	}
	
	public void close_lines_info_bocne()
	{
		// Hides all 20 indicators whatever the current line count is.
		for (int i=1;i<=20;i++)
			{
				GameObject.Find("lines_info_all").transform.Find ("" + i).GetComponent<SpriteRenderer>().enabled = false;
				
			}
		
		GameObject.Find("lines_info_0").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("lines_info_1").GetComponent<SpriteRenderer>().enabled = false;
	}
	
	
	public static void refresh_money()
	{
		// Money is stored as a whole number and shown with a ",00" suffix, copied to the second
		// label.
		GameObject.Find("txt_money").GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("money")+",00";
		GameObject.Find("txt_money2").GetComponent<TextMesh>().text = GameObject.Find("txt_money").GetComponent<TextMesh>().text;
	}
	public static void refresh_jackpot()
	{
		GameObject.Find("txt_jackpot").GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("jackpot")+",00";
	}
	public static void refresh_free_spins()
	{
			GameObject.Find("txt_free_spins").GetComponent<TextMesh>().text = ""+PlayerPrefs.GetInt("free_spins");
		
	}
	
	
	
	public static float adtime;
	
	public static float adtime_voluntary;
	public static int TIME_BETWEEN_FREE_SPIN_ADS = 45; //v sekundach

    public static Color COLOR_EMPTY;
	
	public static int pom_int;
	public static int pom_int2;
	
	/// <summary>
	/// Luck bonus for losing spins; the checks add up, so money 150 and spin_counter 40 give 1 + 10
	/// + 5 + 5 + 4 + 3 = 28, the maximum, and a rich player past 300 spins gets 1.
	/// </summary>
	public static int vypocet_stastia()
	{
		pom_int = 1;
		
		pom_int2 = PlayerPrefs.GetInt("money");
		
		if (pom_int2 < 200)
		{ pom_int += 10; }
		
		
		if (pom_int2 < 1200)
		{ pom_int += 5; }
		
		
		
		if (PlayerPrefs.GetInt("spin_counter") < 50)
		{ pom_int += 5; }
		
		if (PlayerPrefs.GetInt("spin_counter") < 100)
		{ pom_int += 4; }
		
		if (PlayerPrefs.GetInt("spin_counter") < 300)
		{ pom_int += 3; }
		
		return pom_int;
	}
	/// <summary>
	/// Reduction used after a win: money 50 gives 1 + 10 + 5 = 16, money of 1000 or more gives 1.
	/// </summary>
	public static	int vypocet_stastia2()
	{
		pom_int = 1;
		
		pom_int2 = PlayerPrefs.GetInt("money");
		
		if (pom_int2 < 100)
		{ pom_int += 10; }
		
		
		if (pom_int2 < 1000)
		{ pom_int += 5; }
		return pom_int;
	}

    public static int recently_jackpot_value;
	
	/// <summary>
	/// Number of extra candidate grids drawn per spin; start_spinning raises it after losses and
	/// lowers it after wins.
	/// </summary>
	public static int extra_luck = 0;
	
	/// <summary>
	/// Draws 1 + extra_luck grids and keeps the one paying most, so extra_luck tilts the odds
	/// toward a win.
	/// </summary>
	public static void start_spinning()
	{
		spinning_in_progress = true;
		
		resolve_rewards = true;
		
		
		
		
		int pocet_spinov_od_poslednej_vyhry = PlayerPrefs.GetInt("pocet_spinov_od_poslednej_vyhry");
		
				
		best_result_so_far = -1;
		int jackpot_pred = PlayerPrefs.GetInt("jackpot");
		bool recently_jackpot_pred = recently_jackpot;
		
		
		for (int i=0;i<1+extra_luck;i++)
		{
			generate_end_matrix();
			
			check_whole_matrix_wins();
			// check_whole_matrix_wins may reset the jackpot through paytable_tabulka, so jackpot
			// and recently_jackpot are restored after each trial grid.
			PlayerPrefs.SetInt("jackpot",jackpot_pred);
			recently_jackpot = recently_jackpot_pred;
			
			int spin_total=0;
			for (int i2=0;i2<next_winnings_money.Count;i2++)
			{
				spin_total  += next_winnings_money[i2];
			}
			
			// best_result_so_far starts at -1, so the first grid is always kept; the strict
			// comparison keeps the earlier grid on ties.
			if (best_result_so_far < spin_total)
			{
				best_result_so_far = spin_total;
				sem_luck_bended = sem;
			}
		}
		
		
		// A losing spin raises extra_luck by vypocet_stastia. After a win it drops by twice
		// vypocet_stastia2, e.g. 28 with money 500 gives 28 - 2 * 6 = 16; it is cleared above 2000
		// money and never goes below 0.
		if (best_result_so_far==0)
		{
			extra_luck+=vypocet_stastia();
			
		}
		else
		{
			
			if (extra_luck>0)
			{extra_luck-=2*vypocet_stastia2();
				
				if (PlayerPrefs.GetInt("money") > 2000)
				{
					extra_luck = 0;
				}
				
				if (extra_luck<0)
				{
					extra_luck = 0;
				}
			}
			
		}
		
		// Re-evaluates the chosen grid for real: this time a jackpot reset stays, and the
		// next_winnings lists describe the grid that will be shown.
		sem = sem_luck_bended;
		
		check_whole_matrix_wins();
		
		dopln_postupnosti_nahodnych_itemov();
	}
	
	public static bool spinning_in_progress;
	
	/// <summary>
	/// sem[reel][row]; five rows are drawn per reel, but the paylines only read rows 0–2.
	/// </summary>
	public static List<List<int> > sem ;
	public static List<List<int> > sem_luck_bended ;
	
	public static void generate_end_matrix()
	{
		
		sem = new List<List<int> >();
		for (int i=0;i<5;i++)
		{
			sem.Add(new List<int> ());
			for (int j=0;j<5;j++)
			{
				{
					sem[i].Add(Random.Range(0,10));
				}
			}
		}
		
	}
	
	/// <summary>
	/// Evaluates the first "lines" paylines; each case lists the row read on reels 0–4, e.g. case 3
	/// is the V shape 0,1,2,1,0. Counts above 20 add nothing, since the switch has no default.
	/// </summary>
	public static void check_whole_matrix_wins()
	{
		next_winnings 	= new List<int>();
		next_winnings_money 	= new List<int>();
		next_winnings_items_list	= new List<List<int> >();
		next_winnings_items_list_rows	= new List<List<int> >();
		next_winnings_items_list_rows2	= new List<List<int> >();
		
		int lines = PlayerPrefs.GetInt("lines");
		for (int i=0;i<lines;i++)
		{
			// Reset per line so fsem records only the rows of the line being checked.
			last_fsem_sequence = new List<int>();
			switch(i)
			{
				case 0:
					sequence_winnings(i, fsem(0,0),fsem(1,0),fsem(2,0),fsem(3,0),fsem(4,0));
					break;
				case 1:
					sequence_winnings(i, fsem(0,1),fsem(1,1),fsem(2,1),fsem(3,1),fsem(4,1));
					break;
				case 2:
					sequence_winnings(i, fsem(0,2),fsem(1,2),fsem(2,2),fsem(3,2),fsem(4,2));
					break;
				case 3:
					sequence_winnings(i, fsem(0,0),fsem(1,1),fsem(2,2),fsem(3,1),fsem(4,0));
					break;
				case 4:
					sequence_winnings(i, fsem(0,2),fsem(1,1),fsem(2,0),fsem(3,1),fsem(4,2));
					break;
				case 5:
					sequence_winnings(i, fsem(0,2),fsem(1,2),fsem(2,2),fsem(3,1),fsem(4,0));
					break;
				case 6:
					sequence_winnings(i, fsem(0,0),fsem(1,0),fsem(2,0),fsem(3,1),fsem(4,2));
					break;
				case 7:
					sequence_winnings(i, fsem(0,0),fsem(1,1),fsem(2,2),fsem(3,2),fsem(4,2));
					break;
				case 8:
					sequence_winnings(i, fsem(0,2),fsem(1,1),fsem(2,0),fsem(3,0),fsem(4,0));
					break;
				case 9:
					sequence_winnings(i, fsem(0,1),fsem(1,2),fsem(2,1),fsem(3,2),fsem(4,1));
					break;
				case 10:
					sequence_winnings(i, fsem(0,0),fsem(1,1),fsem(2,0),fsem(3,1),fsem(4,0));
					break;
				case 11:
					sequence_winnings(i, fsem(0,1),fsem(1,0),fsem(2,1),fsem(3,0),fsem(4,1));
					break;
				case 12:
					sequence_winnings(i, fsem(0,2),fsem(1,1),fsem(2,2),fsem(3,1),fsem(4,2));
					break;
				case 13:
					sequence_winnings(i, fsem(0,0),fsem(1,2),fsem(2,0),fsem(3,2),fsem(4,0));
					break;
				case 14:
					sequence_winnings(i, fsem(0,2),fsem(1,1),fsem(2,1),fsem(3,1),fsem(4,2));
					break;
				case 15:
					sequence_winnings(i, fsem(0,1),fsem(1,0),fsem(2,0),fsem(3,0),fsem(4,1));
					break;
				case 16:
					sequence_winnings(i, fsem(0,0),fsem(1,1),fsem(2,1),fsem(3,1),fsem(4,0));
					break;
				case 17:
					sequence_winnings(i, fsem(0,1),fsem(1,2),fsem(2,2),fsem(3,2),fsem(4,1));
					break;
				case 18:
					sequence_winnings(i, fsem(0,1),fsem(1,0),fsem(2,1),fsem(3,2),fsem(4,1));
					break;
				case 19:
					sequence_winnings(i, fsem(0,1),fsem(1,2),fsem(2,1),fsem(3,0),fsem(4,1));
					break;
			}
		}
	}
	
	
	/// <summary>
	/// Records row b in call order, so sequence_winnings can map a reel position back to its row;
	/// calls must come in reel order 0–4.
	/// </summary>
	public static int fsem(int a, int b)
	{
		last_fsem_sequence.Add(b);
		return sem[a][b];
	}
	
	public static List<int> next_winnings ;
	public static List<int> next_winnings_money ;
	
	public static List<List<int> > next_winnings_items_list ;
	public static List<List<int> > next_winnings_items_list_rows ;
	
	
	public static List<List<int> > next_winnings_items_list_rows2 ;
	
	public static List<int> last_fsem_sequence;
	
	
	public static int best_result_so_far;
	
	/// <summary>
	/// For each distinct symbol on the line, counts its first contiguous run, which may start on
	/// any reel: on 5,3,3,3,7 symbol 3 has a run of 3. The payout is the paytable entry times the
	/// bet.
	/// </summary>
	public static void sequence_winnings(int index, int a, int b, int c, int d, int e)
	{
		
		
		List<int> temp_sequence = new List<int>();
		temp_sequence.Add(a);
		temp_sequence.Add(b);
		temp_sequence.Add(c);
		temp_sequence.Add(d);
		temp_sequence.Add(e);
		
		
		
		var temp_array_of_items = new List<int>();
		
		for (int i=0;i<temp_sequence.Count;i++)
		{
			if (!temp_array_of_items.Contains(temp_sequence[i]))
			{
				temp_array_of_items.Add(temp_sequence[i]);
			}
		}
		
		
		
		int pom_int;
		int pom_int2;
		
		int total_win = 0;
		var pom_array_ok_items = new List<int>();
		
		for (int iu =0;iu<temp_array_of_items.Count;iu++)
		{
			pom_array_ok_items = new List<int>();
			
			pom_int = 0;
			bool pocitaj = false;
			for (int j=0;j<temp_sequence.Count;j++)
			{
				if (temp_sequence[j] == temp_array_of_items[iu] )
				{
					pocitaj = true;
					pom_int++;
					pom_array_ok_items.Add(j);
				}else
				{
					if (pocitaj)
					{
						// Jumping j past the end stops the scan at the first mismatch after the
						// run, so 3,3,5,3,3 counts 2 for symbol 3, not 4.
						j = 100;
						continue;
					}
				}
			}
			
			pom_int2 = paytable_tabulka(temp_array_of_items[iu],pom_int)
				* PlayerPrefs.GetInt("bet") ;
				if (pom_int2>0)
			{
				total_win+=pom_int2;
				
				next_winnings.Add(index);
				next_winnings_money.Add(pom_int2);
				
				
				
				// Stores the whole line's row list; the next two lists keep only the matched
				// reels, which fx_delayed uses as the x (reel) and y (row) of each marker.
				next_winnings_items_list_rows.Add(last_fsem_sequence);
				
				
				var pom_return_fsem_int = new List<int>() ;
				for (int i=0;i<pom_array_ok_items.Count;i++)
				{
					pom_return_fsem_int.Add(last_fsem_sequence[pom_array_ok_items[i]]);
				}
				next_winnings_items_list_rows2.Add(pom_return_fsem_int);
				
				
				next_winnings_items_list.Add(pom_array_ok_items);
			}
			
		}
		
	}
	
	/// <summary>
	/// For the jackpot entry, flags recently_jackpot, saves the current jackpot, resets it to 10000
	/// and returns the saved value, which the caller still multiplies by the bet.
	/// </summary>
	public static int paytable_tabulka(int index_itemu, int pom_zhod)
	{
		if (paytable_list[index_itemu*6+pom_zhod] == -1)
		{
			recently_jackpot = true;

			recently_jackpot_value = PlayerPrefs.GetInt("jackpot");
			PlayerPrefs.SetInt("jackpot",10000);
			return recently_jackpot_value;
		}
		
		
		return paytable_list[index_itemu*6+pom_zhod] ;
	}
	
	
	
	
	/// <summary>
	/// Restarts every reel at speed 0 with its index at 0. Reel i gets 20 + 3i random symbols, so
	/// 20, 23, 26, 29, 32, and the later reels run longer and stop later.
	/// </summary>
	public static void dopln_postupnosti_nahodnych_itemov()
	{
		poradie = new List<List<int> >();
		
		line_speeds = new List<float>();
		item_pooling_indexes = new List<int>();
		last_item_objects = new List<GameObject>();
		
		for (int j=0;j<5;j++)
		{
			line_speeds.Add(0);
			item_pooling_indexes.Add(0);
			last_item_objects.Add(null);
			
			poradie.Add(new List<int>());
		}
		
		for (int i=0;i<5;i++)
		{
			
			int pom_index;
			for (int j=0;j<20+i*3;j++)
			{
				pom_index = Random.Range(0,10);
				poradie[i].Add(pom_index);
			}
		}
		
		// The final grid is appended last, so these are the symbols still on screen when a reel
		// comes to rest.
		for (int i=0;i<5;i++)
		{
			for (int j=0;j<5;j++)
			{
				poradie[i].Add(sem[i][j]);
			}
		}
	}
	
	
	/// <summary>
	/// Initial layout: five random symbols per reel, starting at full speed.
	/// </summary>
	public static void prve_umiestnenie_itemov()
	{
		poradie = new List<List<int> >();
		
		line_speeds = new List<float>();
		item_pooling_indexes = new List<int>();
		last_item_objects = new List<GameObject>();
		
		for (int j=0;j<5;j++)
		{
			line_speeds.Add(line_speed_max);
			item_pooling_indexes.Add(0);
			last_item_objects.Add(null);
			
			poradie.Add(new List<int>());
		}
		
		for (int i=0;i<5;i++)
		{
			
			int pom_index;
			for (int j=0;j<5;j++)
			{
				pom_index = Random.Range(0,10);
				poradie[i].Add(pom_index);
			}
		}
	}
	
	/// <summary>
	/// Plays 1000 spins straight through the grid and payline code, with no animation or luck
	/// bending, and prints the money after each one. It overwrites the stored money with 10000, and
	/// it returns only the last spin's payout.
	/// </summary>
	private int hack_spin()
	{
		PlayerPrefs.SetInt("money",10000);
		set_lines(20);
		  set_bet(5);
		 
		
		const int itte = 1000;
		int final_ret = 0;
		string final_ret_vypis = string.Empty;
		for (int ittt=0;ittt<itte;ittt++)
		{
			// The cost of a spin is read back from the bet label, as in refresh_bet.
			int total_bet = int.Parse( (GameObject.Find("txt_total_bet").GetComponent<TextMesh>().text.Split(' '))[2]);
			
			if ( ( PlayerPrefs.GetInt("money") >= total_bet) 
			    || 
				(PlayerPrefs.GetInt("free_spins")>0)
				    )
			{
				PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money") - total_bet);
				
				generate_end_matrix();
				check_whole_matrix_wins();
				final_ret = 0;
				for (int i2=0;i2<next_winnings_money.Count;i2++)
				{
					final_ret += next_winnings_money[i2];
				}
				
				
				PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money") + final_ret);
				
				final_ret_vypis+= PlayerPrefs.GetInt("money")+"\n";
				
				
			}
		}
		print(final_ret_vypis);
		return final_ret;
	}
	
	
	void Update () {
	
		
		// R, G, J and T are debug-build shortcuts: bump the spin counter, wipe all saves and
		// reload, credit pack 1, run the batch simulation.
		if (Debug.isDebugBuild && Input.GetKey(KeyCode.R))
		{
			PlayerPrefs.SetInt("spin_counter",PlayerPrefs.GetInt("spin_counter") + 1);
			print(PlayerPrefs.GetInt("spin_counter"));
			
		}
		
		if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.G))
		{
			PlayerPrefs.DeleteAll();
			Application.LoadLevel(0);
		}
		
		
		
		if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.J))
		{
			purchace_get_resources(1);
		}
		
		
		
		
		if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.T))
		{
			vykonaj_tocenie();
		}
		
		
		// The first press opens the exit prompt for 120 fixed steps; a second press while it is
		// open sets 1, so FixedUpdate closes it on the next step.
		if (Input.GetKeyDown(KeyCode.Escape) ||
			Input.GetKeyDown(KeyCode.Menu))
		{
				if (exit_countdown == 0 ) 
				{
					exit_countdown = 120;
					GameObject.Find("exit_dolne_okno").GetComponent<goTo2>().state = 1;
				}else
				{
					exit_countdown=1;
				}
		}
		
	}
	
	/// <summary>
	/// Batch simulation: starts from 2000 money and runs 500 spins through
	/// Button.total_start_spin2, adding best_result_so_far each time, then writes the money after
	/// every spin to a text file.
	/// </summary>
	public static void vykonaj_tocenie()
	{
		var all_spins = new List<string>();
		
		int total_game_repeats = 1;
		
		int total_spins = 500;
		string pom_str;
		
		
		for (int ii=0;ii<total_game_repeats;ii++)
		{
			PlayerPrefs.SetInt("money",2000);
			
		PlayerPrefs.SetInt("jackpot",10000);
			
			Camera.main.GetComponent<SLOTS>().set_lines(20);
			set_bet(5);
			
			for (int i=0;i<total_spins;i++)
			{
				
				int pomjp = PlayerPrefs.GetInt("jackpot");
				// While fewer than 20 lines are set, each spin raises lines and bet by one and
				// grants a free spin.
				if (PlayerPrefs.GetInt("lines")<20)
				{Camera.main.GetComponent<SLOTS>().set_lines(Mathf.Min(20,PlayerPrefs.GetInt("lines")+1));
					set_bet(Mathf.Min(5,PlayerPrefs.GetInt("bet")+1));
					
					PlayerPrefs.SetInt("free_spins",PlayerPrefs.GetInt("free_spins")+1);
					refresh_money();
				}
				
				
				
				
				Button.total_start_spin2();
				PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")+ best_result_so_far);
				
				// For payouts above 20001, prints the jackpot before and after and the chosen
				// grid, one reel per line.
				if (best_result_so_far>20001)
				{
					print("-------------------- "+pomjp+"<-pred po->"+PlayerPrefs.GetInt("jackpot").ToString()+" "+best_result_so_far);
					
					for (int i4=0;i4<sem_luck_bended.Count;i4++)
					{
						pom_str = string.Empty;
						for (int i5=0;i5<sem_luck_bended[i4].Count;i5++)
						{
							pom_str+=sem_luck_bended[i4][i5].ToString() ;
						}
						
						print(pom_str);
					}
					
				}
				refresh_money();
				all_spins.Add(PlayerPrefs.GetInt("money").ToString());
				
				
			}
			
		}
		
		
		

		string all_spins_string = string.Empty;
		
		
		
		// all_spins holds the repeats one after another, so entry j + i * total_spins is spin j of
		// repeat i; the output has one row per spin and one tab-separated column per repeat.
		for (int j=0;j<total_spins;j++)
		{
			for (int i=0;i<total_game_repeats;i++)
			{
				all_spins_string += all_spins[j+i*total_spins] + "\t";
				
				if (i==total_game_repeats-1)
				{
					all_spins_string += "\n";
				}
			}
		}
		
		
		
		File.WriteAllText(  "C:\\Users\\tester\\Desktop\\slots.txt",all_spins_string);	
	}
	
	/// <summary>
	/// Credits pack 1–5; any other value adds 0 but still spawns both effects.
	/// </summary>
	public void purchace_get_resources(int i)
	{
		int reward_money = 0;
		switch(i)
		{
			case 1:
				reward_money = 10000;
				break;
			case 2:
				reward_money = 20000;
				break;
			case 3:
				reward_money = 50000;
				break;
			case 4:
				reward_money = 100000;
				break;
			case 5:
				reward_money = 250000;
				break;
		}
		
		PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money") + reward_money);
		refresh_money();
		
		// Floating "+amount" text that rises and fades; the timer and fade values match the
		// jackpot popup in claim_reward.
		GameObject reward_obj = (GameObject) Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab,new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,-8.5f),new Quaternion());
		reward_obj.GetComponent<TextMesh>().text = "+" + reward_money;
		reward_obj.GetComponent<SelfDestroyTimer>().odpocet = 450;
		reward_obj.GetComponent<UpAndFade>().alpha_multiply = 0.25f;
		reward_obj.GetComponent<UpAndFade>().move_up = 0.005f;
		reward_obj.GetComponent<UpAndFade>().GetComponent<TextMesh>().fontSize = 350;
		reward_obj.GetComponent<UpAndFade>().GetComponent<TextMesh>().color = (( (Color.yellow*2+Color.red) /3));
		
		reward_obj = (GameObject) Instantiate(Camera.main.GetComponent<SLOTS>().reward_jackpot_prefab,new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,-5.5f),new Quaternion());
	}
	
	public static bool recently_jackpot = false;
	
	public static int timer = 0;
	
	/// <summary>
	/// Easing weight: each step sets speed = (speed * 7 + target) / 8, closing one eighth of the
	/// gap; from 0 toward -0.45 that gives -0.05625, then about -0.105.
	/// </summary>
	private int x_speed = 7;
	private int win_index = -1;
	
	/// <summary>
	/// fu is true only from FixedUpdate; it turns on the rolling sound, the stability check and
	/// reward resolution.
	/// </summary>
	public void tick(bool fu = false)
	{
		all_items_stable = true;
		
		
		//KaÅ¾dÃ½ Å™ad je zodpovednÃ½ za svojich 5 itemov v nom...
		for (int i=0;i<5;i++)
		{
			
			
			
			//Rychlosti itemov v radoch 
			//rychlosti vzÅ¾dy idÃº smerom k MAXIMU (tabuÄ¾ka - defaultnÃ¡ rychlosÅ¥ je MAXIMUM a 0 je iba sÃº³Ä¾ = vypnutÃ½ pohyb)
			if (item_pooling_indexes[i] < poradie[i].Count-4)
			{
				// Accelerates while more than four queued symbols remain to be placed; once the
				// index reaches Count - 4 the reel decays toward 0.
				line_speeds[i] = (line_speeds[i]*x_speed + line_speed_max)/(x_speed+1);
			}else
			{
				
				line_speeds[i] = (line_speeds[i]*x_speed )/(x_speed+1);
			}
			
			//PohybovaÅ¥ zacyklenÃ½ rad itemov
			GameObject.Find("slot_line_"+(1+i)).transform.Translate(0,line_speeds[i],0);
			
			//PridÃ¡vaÅ¥ itemy do radov...
			
			if (last_item_objects[i] == null || last_item_objects[i].transform.position.y < 1.7f)
			{
				
			
				//ak dosiahol jeden item spodok...
				last_item_objects[i] = item_pooling[0];
				// A new item is placed at y 2.6 on the reel once the previous one has fallen below
				// 1.7, or when the reel has none yet.
				last_item_objects[i].transform.parent = GameObject.Find("slot_line_"+(1+i)).transform;
				last_item_objects[i].transform.position = new Vector3(GameObject.Find("slot_line_"+(1+i)).transform.position.x,2.6f,GameObject.Find("slot_line_"+(1+i)).transform.position.z);
				last_item_objects[i].GetComponent<Recycle>().enabled = true;
				
				// item_sprites holds ten symbols per world, so the sprite index is the symbol plus
				// world * 10.
				last_item_objects[i].GetComponent<SpriteRenderer>().sprite = item_sprites[  poradie[i][ item_pooling_indexes[i]++]  + PlayerPrefs.GetInt("world")*10  ];
				item_pooling.Remove(last_item_objects[i]);
				
				
				// Only odd reels request the rolling sound, and only from the fixed-step path.
				if (i%2==1)
				{
					if (fu)
					{
						Camera.main.GetComponent<SOUND_MANAGER>().zvuk_koleso_rolling = true;
					}
				}
				
			}
			
			
			//nemÃ¡m kliknute rychle, ak nie je v nejakom z radov rychlost itemov este zabuckana...
			if (fu && line_speeds[i] < -0.01f)
			{
				// A reel still counts as moving while its speed is below -0.01.
				all_items_stable = false;
			}
			
		}
		
		// Once every reel has slowed, each win i is claimed at i * 1.4 s and cleared at (i + 1) *
		// 1.35 s. With two wins: claims at 0 and 1.4, clears at 1.35 and 2.7, end_rewarding at
		// 2.8.
		if (fu && all_items_stable && resolve_rewards)
		{
			resolve_rewards = false;
			
			GameObject.Find("txt_total_win").GetComponent<TextMesh>().text = "0";
			
			win_index = 0;
			for (int i=0;i<next_winnings.Count;i++)
			{
				Invoke("claim_reward",   (i*1.4f) );
				Invoke("destroy_reward",  (i+1)*1.35f);
				
			}
			
			Invoke("end_rewarding", next_winnings.Count*1.4f);
			
		}
		
	}
	/// <summary>
	/// Reads win_index, which win_index_delayed only advances after this line's effects finish, so
	/// all fx_delayed calls for one line see the same index.
	/// </summary>
	public void claim_reward()
	{
		GameObject.Find("lines_info_all").transform.Find ("" + (1+next_winnings[win_index])).GetComponent<SpriteRenderer>().enabled = true;
		
		
		win_fx_microdelay_index = 0;
		for (int i=0;i<next_winnings_items_list[win_index].Count;i++)
		{
			Invoke("fx_delayed", (i)*0.1f );
		}
		
		
		// Keeps a running total by parsing the label back and adding this line's payout.
		GameObject.Find("txt_total_win").GetComponent<TextMesh>().text =  ""+(next_winnings_money[win_index] +  int.Parse(GameObject.Find("txt_total_win").GetComponent<TextMesh>().text));
		
		
		// With 3 matched items the effects fire at 0, 0.1 and 0.2 s, and the index advances at 0.4
		// s, well before the next claim at 1.4 s.
		Invoke("win_index_delayed",next_winnings_items_list[win_index].Count * 0.1f + 0.1f);
		
                // The jackpot popup shows the value paytable_tabulka saved before resetting the
                // jackpot.
                if (recently_jackpot)
                {
                    recently_jackpot = false;
                    
                    refresh_jackpot();
                    refresh_money();
                    
                    Instantiate(reward_jackpot_prefab,new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,-5.5f),new Quaternion());
                    pom_obj = Instantiate(reward_boom_prefab,new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,-10.5f),new Quaternion());
                    pom_obj.GetComponent<SelfDestroyTimer>().odpocet = 450;
                    pom_obj.GetComponent<UpAndFade>().alpha_multiply = 0.25f;
                    pom_obj.GetComponent<UpAndFade>().move_up = 0.005f;
                    pom_obj.GetComponent<UpAndFade>().GetComponent<TextMesh>().fontSize = 350;
                    pom_obj.GetComponent<UpAndFade>().GetComponent<TextMesh>().color = (( (Color.yellow*2+Color.red) /3));
                    pom_obj.GetComponent<TextMesh>().text = "!!! JACKPOT !!!\n"+recently_jackpot_value;
                }
	}
	public void win_index_delayed()
	{
		win_index++;
	}
	
	private int win_fx_microdelay_index=0;
	
	/// <summary>
	/// Each call marks one matched item at x = -2.02 + reel, y = -0.6 + row * 1.05, and credits its
	/// share of the line's payout.
	/// </summary>
	public void fx_delayed()
	{
		
		pom_obj = Instantiate(mark_prefab,new Vector3(-2.02f + next_winnings_items_list[win_index][win_fx_microdelay_index] ,-0.6f + next_winnings_items_list_rows2[win_index][ win_fx_microdelay_index ]*1.05f  ,0.5f) ,new Quaternion());
		pom_obj.GetComponent<SpriteRenderer>().color = GameObject.Find("lines_info_all").transform.Find ("" + (1+next_winnings[win_index])).GetComponent<SpriteRenderer>().color;
		
		pom_obj = Instantiate(reward_boom_prefab,new Vector3(-2.02f + next_winnings_items_list[win_index][win_fx_microdelay_index] ,-0.6f + next_winnings_items_list_rows2[win_index][ win_fx_microdelay_index ]*1.05f  ,0.5f) ,new Quaternion());
		
		
		
		
		// Splits the payout evenly and gives the remainder to the first item: 20 over 3 items pays
		// 8, 6, 6, so the total matches.
		int hodnota_odmena = next_winnings_money[win_index] / next_winnings_items_list[win_index].Count;
		
		if (next_winnings_money[win_index] % next_winnings_items_list[win_index].Count !=0  && win_fx_microdelay_index==0)
		{
			hodnota_odmena += (next_winnings_money[win_index]  %  next_winnings_items_list[win_index].Count); 
		}
		

		pom_obj.GetComponent<TextMesh>().text = "+" + hodnota_odmena;
		win_fx_microdelay_index++;
		
		PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money") + hodnota_odmena);
		refresh_money();
		
		// The sound cycles through four by win_index plus a saved offset, so consecutive lines use
		// different sounds.
		if ((win_index + PlayerPrefs.GetInt("zvuk_posun"))%4 == 0)
		{
			Camera.main.GetComponent<SOUND_MANAGER>().zvuk_koleso_reward_event = true;
		}else
		if ((win_index + PlayerPrefs.GetInt("zvuk_posun"))%4 == 1)
		{
			Camera.main.GetComponent<SOUND_MANAGER>().zvuk_koleso_reward_dia = true;
		}else
		if ((win_index + PlayerPrefs.GetInt("zvuk_posun"))%4 == 2)
		{
			Camera.main.GetComponent<SOUND_MANAGER>().zvuk_koleso_reward_money = true;
		}else
		if ((win_index + PlayerPrefs.GetInt("zvuk_posun"))%4 == 3)
		{
			Camera.main.GetComponent<SOUND_MANAGER>().zvuk_koleso_reward_defend = true;
		}
		
		
		
		
		// After a line's last item, the offset moves by 1 or 2, since the int upper bound is
		// excluded.
		if (win_fx_microdelay_index == next_winnings_items_list[win_index].Count)
		{
			PlayerPrefs.SetInt("zvuk_posun", PlayerPrefs.GetInt("zvuk_posun") + Random.Range(1,3) );
		}
		
	}
	/// <summary>
	/// Hides the line indicators and removes every object tagged "mark".
	/// </summary>
	public void destroy_reward()
	{
		
		close_lines_info_bocne();
		
		foreach(GameObject go  in GameObject.FindGameObjectsWithTag("mark"))
		{
			DestroyImmediate(go);
		}
	}
	
	
	/// <summary>
	/// Clears the in-progress flag set by start_spinning after the last reward has been shown.
	/// </summary>
	public void end_rewarding()
	{
		spinning_in_progress = false;
		destroy_reward();
		
		
	}
	
	public static void Priprav_inter_reklamu()
	{AdMob.requestInterstital("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000000");
	}
	
	void FixedUpdate()
	{
		
		// Both button counters run in fixed steps, not seconds.
		if (Button.min_time_to_press_any_button_again>0)
		{
			Button.min_time_to_press_any_button_again--;
		}
		
		Button.cas_uplynuty_od_kliknutia_na_nejake_tlacitko++;
		
		timer++;
		tick(true);
		
		
		// The ad checks run every 60 fixed steps, not every step.
		if (timer%60==0)
		{
			
				// Showing an interstitial pushes both ad timers forward and requests the next ad
				// right away.
				if (adtime<Time.time && AdMob.isInterstitalReady()) 
				{
					
					adtime = Time.time + Random.Range(60,120) ;
					adtime_voluntary = Time.time + TIME_BETWEEN_FREE_SPIN_ADS;
					
					AdMob.displayInterstital();
					Priprav_inter_reklamu();
				}
				
				
				// The free-spins ad button appears only once its timer has passed and the game
				// screen is visible.
				if (adtime_voluntary<Time.time)
				{
					if (GameObject.Find("game_screen").GetComponent<SpriteRenderer>().enabled)
					{
						Button.setAllButtonsInMainHangarActive("button_free_spins", true);
					}
					
				}else
				{
					Button.setAllButtonsInMainHangarActive("button_free_spins", false);
				}
				
		}
		
		
		
		
		
		
		
		
		if (exit_countdown>0)
		{
			exit_countdown--;
			if (exit_countdown==0)
			{
				GameObject.Find("exit_dolne_okno").GetComponent<goTo2>().state=0;
				
			}
		}
		
		
		if (tick_vibration)
		{
		tick_vibration = false;
		if (PlayerPrefs.GetInt("vibration")==0)
		{
			VibrationManager.Vibrate(25);
		}
			
		}
		
		
		
		if (timer%60==0)
		{
			// Shows the level-up panel when spin_counter exceeds the current level's threshold;
			// the sound and effect spawn only while the panel is still closed, so they fire once
			// per level-up.
			if (PlayerPrefs.GetInt("spin_counter") > PlayerPrefs.GetInt("levelup_req_spins_"+(PlayerPrefs.GetInt("level")) ))
			{
				if (GameObject.Find("level_up").GetComponent<goTo2>().state==0)
				{
					Camera.main.GetComponent<SOUND_MANAGER>().zvuk_missia_win = true;
					
					
					pom_obj = Instantiate(Camera.main.GetComponent<SLOTS>().reward_jackpot_prefab,new Vector3(0f,0f,-0.5f),new Quaternion()  );
					pom_obj.transform.parent = GameObject.Find("level_up").transform;
					pom_obj.transform.localPosition = new Vector3(0f,-4.25f,-0.5f);
				}
				GameObject.Find("level_up").GetComponent<goTo2>().state = 1;
				
				GameObject.Find("level_up").transform.Find("txt1").GetComponent<TextMesh>().text = "Level "+(1+PlayerPrefs.GetInt("level"))+" Reached\nTake 2000 Coins Award\nTap to Continue";
				GameObject.Find("level_up").transform.Find("txt2").GetComponent<TextMesh>().text = "Level "+(1+PlayerPrefs.GetInt("level"))+" Reached\nTake 2000 Coins Award\nTap to Continue";
			}
			
			
		}
		
	}

}
