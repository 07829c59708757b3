/*
 * Blends the color of each child SpriteRenderer and TextMesh tagged required_tag toward a target
 * color over a set number of frames. reload_list gathers the matching renderers, including ones on
 * this object, and can reset them to default_color or only its alpha. change_color_to arms
 * timer_procing, and Update blends until it runs out, after which the object may destroy itself.
 * The lists are built only in reload_list, so it must run again if tagged children are added.
 */
using UnityEngine;
using System.Collections.Generic;

public class colorGoTo_all_sprites_inside : MonoBehaviour {

	public float speed = 100;

	public float multiply_speed_by = 1; // postupem casu sa bude speed zvysovat, a po case zrychli prechod medzi tym

	public int timer_procing_max = 200;
	public int timer_procing = 0;

	List<SpriteRenderer> list_of_sprites;
	List<TextMesh> list_of_text_meshes;

	List<Color> list_of_sprites_colors;

	public Color color_goto;
	Color color_current;
	public Color default_color;

	public string required_tag;

	public bool only_change_alpha = false;
	public bool destroy_when_timer_procing_is_zero = false;

	void Awake(){
		reload_list();
		color_current = default_color;
	}

	public void reload_list(bool change_color = true){

		list_of_sprites = new List<SpriteRenderer>();
		list_of_text_meshes = new List<TextMesh>();

		foreach(SpriteRenderer current in this.GetComponentsInChildren<SpriteRenderer>()){

			if(current.tag == required_tag){
				list_of_sprites.Add(current);
				if(!only_change_alpha){
					if(change_color){
						current.color =  default_color;
					}
				}else{
					if(change_color){
						ALL.pom_color = current.color;
						ALL.pom_color.a = default_color.a;
						current.color =  ALL.pom_color;
					}
				}
			}
		}

		foreach(TextMesh current in this.GetComponentsInChildren<TextMesh>()){

			if(current.tag == required_tag){
				list_of_text_meshes.Add(current);
				if(!only_change_alpha){
					if(change_color){
						current.color = default_color;
					}
				}else{
					if(change_color){
						ALL.pom_color = current.color;
						ALL.pom_color.a = default_color.a;
						current.color =  ALL.pom_color;
					}
				}
			}
		}
	}

	public void change_color_to(Color c){
		timer_procing = timer_procing_max;
		color_goto = c;
	}

	void Update(){

		if(timer_procing > 0){
			timer_procing --;
			// Each blend step moves 1/(speed+1) of the way, so a larger speed gives a smaller
			// step: at 100 it closes about 1% of the gap, and a multiplier of 2 roughly halves the
			// step every frame.
			speed *= multiply_speed_by;

			// ALL.pom_int is a static field used as the loop index, so it is shared with any other
			// code that uses it.
			for(ALL.pom_int = 0; ALL.pom_int < list_of_sprites.Count; ALL.pom_int ++){
				if(!only_change_alpha){
					// color_current is one shared value advanced once per renderer, so with 4
					// sprites it takes 4 blend steps per frame and each sprite gets a slightly
					// different color.
					color_current = (color_current * speed + color_goto) / (speed+1);
					list_of_sprites[ALL.pom_int].color = color_current;
				}else{
					// Here each renderer blends from its own color, but only the resulting alpha
					// is written back.
					color_current = (list_of_sprites[ALL.pom_int].color * speed + color_goto) / (speed+1);
					ALL.pom_color = list_of_sprites[ALL.pom_int].color;
					ALL.pom_color.a = color_current.a;
					list_of_sprites[ALL.pom_int].color  = ALL.pom_color;
				}
			}

			// postupne samo utichne, a skonci
		
			for(ALL.pom_int = 0; ALL.pom_int < list_of_text_meshes.Count; ALL.pom_int ++){
				if(!only_change_alpha){
					color_current = (color_current * speed + color_goto) / (speed+1);
					list_of_text_meshes[ALL.pom_int].color = color_current;
				}else{
					color_current = (list_of_text_meshes[ALL.pom_int].color * speed + color_goto) / (speed+1);
					ALL.pom_color = list_of_text_meshes[ALL.pom_int].color;
					ALL.pom_color.a = color_current.a;
					list_of_text_meshes[ALL.pom_int].color  = ALL.pom_color;
				}
			}

		}else{
			// This also fires on the first Update if no color change was requested, since
			// timer_procing starts at 0.
			if(destroy_when_timer_procing_is_zero){
				Destroy(this.gameObject);
			}
		}
	}
}
