/*
 * Drives a dinosaur enemy: each frame it measures its distance to the player, chooses walk, attack
 * or idle, plays the matching animation clip, and moves toward the player or drains the player's
 * hit points. ApplyDamage lowers health from outside. Once health reaches zero, Update marks the
 * dinosaur dead, optionally advances the player's dino_counter, plays the death clip, disables
 * this component and schedules the object's destruction two seconds later.
 */
using UnityEngine;

public class damage_dino : MonoBehaviour {
    public float range_detect;
    public float attack_range;
    public float health;
    public bool walk;
    public bool idle;
    public bool die;
    public bool attack;
    public float damage1;
    public GameObject player;
    public float distance;
    public string def_anim_name;
    public string walk_anim_name;
    public string attack_anim_name;
    public string die_anim_name;
    public float speed = 1;
    public bool is_alive;
    public bool is_next;
	public bool is_rotate;
    public Quaternion rotat_;
	public float y_rotat;

    // Use this for initialization
    void Start()
    {
		// When is_rotate is set, this yaw is applied again every frame, so a y_rotat of 2 turns
		// the model 2 degrees per frame.
		rotat_ = Quaternion.Euler(0, y_rotat, 0);
        is_alive = true;
        is_next = true;
    }
    public void ApplyDamage(float damage) {
        health -= damage;
    }
    public void Destroy() {
        Destroy(gameObject);
    }

    public void Die()
    {
	    print("dddiiee");
        health = 0;
        GetComponent<Animation>().Play(die_anim_name);
    }
    // Update is called once per frame
    void Update()
    {
        if (is_rotate)
        {
            transform.rotation *= rotat_;
        }
        if (health <= 0)
        {
            Debug.Log("margya");
            die = true;
            attack = false;
            idle = false;
            walk = false;
			// Putting health back above zero stops this block from running again next frame, so
			// the counter is bumped and Destroy is scheduled only once.
			health = 100;

            if (is_next)
            {
                player.gameObject.GetComponent<dino_counter>().current_dino++;
            }
            Invoke("Destroy", 2);
        }
        float step = speed * Time.deltaTime;
        distance = Vector3.Distance(gameObject.transform.position, player.transform.position);
        // These flags were set by the distance checks at the end of the previous frame, so the
        // animation follows the state one frame later.
        if (walk) {
            GetComponent<Animation>().Play(walk_anim_name);
        }
        if (idle) {
            GetComponent<Animation>().Play(def_anim_name);
        }
        // The player loses 0.2 hit points on every frame the attack flag is set.
        if (attack){
            GetComponent<Animation>().Play(attack_anim_name);
            player.gameObject.GetComponent<FPSPlayer>().hitPoints -= 0.2f;
        }
        if (die&& is_alive)
        {
            Debug.Log("5");
            GetComponent<Animation>().Play(die_anim_name);
            die = false;
            is_alive = false;
            // Disabling the component stops Update, so the distance checks can no longer overwrite
            // the dead state.
            gameObject.GetComponent<damage_dino>().enabled = false;
        }
        // With range_detect 20 and attack_range 3, a distance of 10 walks, 2 attacks and 25 idles.
        // Each walking step moves at most speed × deltaTime toward the player.
        if (distance < range_detect && distance > attack_range) {
            Debug.Log("1");
            attack = false;
            die = false;
            idle = false;
            walk = true;
            transform.position = Vector3.MoveTowards(transform.position, player.transform.position, step);
            transform.LookAt(player.transform.position);
            if(is_rotate){
				// LookAt aims the forward axis at the player, and this extra 90 degree yaw is
				// added on top when is_rotate is set.
				transform.rotation = Quaternion.Euler(0, 90, 0) * transform.rotation;
			}
            
        }
        else if (distance <= attack_range) {
            attack = true;
            die = false;
            idle = false;
            walk = false;
        }
        else
        {
            idle = true;
            attack = false;
            die = false;
            walk = false;
        }
        
    }
}
