/*
 * Moves a passenger character toward a target and settles the outcome on arrival. Come sends it to
 * the object tagged Look in pick-up mode, and Go sends it to one of three drop points in drop-off
 * mode. Update walks it each frame while walk is set. OnTriggerEnter rewards a pick-up or removes
 * the character at a drop point.
 */
using UnityEngine;

public class Char_Walk : MonoBehaviour
{
    public float speed;
    public bool walk;
    /// <summary>
    /// The target is set by Come or Go. Update dereferences it while walk is true, so one of them
    /// must run before walking starts.
    /// </summary>
    private GameObject Looking;
    public bool take;
    public bool drop;
    void Start()
    {
        
    }
    public void Come()
    {
        Looking = GameObject.FindGameObjectWithTag("Look");
        walk = true;
        Animation anim = GetComponent<Animation>();
        anim["Walk"].speed = 0.6f;
        anim.Play("Walk");
        take = true;
        drop = false;
    }
    public void Go()
    {
        // Random.Range with ints excludes the upper bound, so rand is 1, 2 or 3 and selects the
        // 1P, 2P or 3P point.
        int rand = Random.Range(1, 4);
        if (rand == 1)
        {
            Looking = GameObject.FindGameObjectWithTag("1P");
            // The added DestroyDrop_Point removes the chosen point once no Pass_Char object
            // remains.
            Looking.AddComponent<DestroyDrop_Point>();
        }
        else if (rand == 2)
        {
            Looking = GameObject.FindGameObjectWithTag("2P");
            Looking.AddComponent<DestroyDrop_Point>();
        }
        else if (rand == 3 || rand == 4)
        {
            Looking = GameObject.FindGameObjectWithTag("3P");
            Looking.AddComponent<DestroyDrop_Point>();
        }
        walk = true;
        Animation anim = GetComponent<Animation>();
        anim["Walk"].speed = 0.6f;
        anim.Play("Walk");
        take = false;
        drop = true;
    }
    public void StopWalk()
    {
        walk = false;
        Animation anim = GetComponent<Animation>();
        anim.Play("Idle");
    }
    void Update()
    {
        if (walk)
        {
            transform.LookAt(Looking.transform);
            // The character turns to face the target each frame and then moves along its local
            // forward axis, so speed is in units per second.
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Look")
        {
            // A pick-up adds 10 to DollarReward and 1 to HappyReward, plays the four counter
            // animations and the coin sound, and then removes the character. Reaching Look while
            // in drop mode does nothing.
            if(take)
            {
                int dollars = PlayerPrefs.GetInt("DollarReward");
                PlayerPrefs.SetInt("DollarReward", dollars + 10);
                int happys = PlayerPrefs.GetInt("HappyReward");
                PlayerPrefs.SetInt("HappyReward", happys + 1);
                GameObject dollarui = GameObject.FindGameObjectWithTag("DollarUI");
                dollarui.GetComponent<Animation>().Play();
                GameObject happyui = GameObject.FindGameObjectWithTag("SmilyUI");
                happyui.GetComponent<Animation>().Play();

                GameObject dollarui1 = GameObject.FindGameObjectWithTag("DollarUI_1");
                dollarui1.GetComponent<Animation>().Play();
                GameObject happyui1 = GameObject.FindGameObjectWithTag("SmilyUI_1");
                happyui1.GetComponent<Animation>().Play();

				GameObject soundObject = GameObject.Find("forSound");
				BGSound sound = soundObject.GetComponent<BGSound>();
				sound.Coin.Play();

                Destroy(this.gameObject);
            }
        }
        else if (other.gameObject.tag == "1P" || other.gameObject.tag == "2P" || other.gameObject.tag == "3P")
        {
            if(drop)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
