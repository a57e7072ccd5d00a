/*
 * Handles the player's melee attack on tagged animals, turns each kill into coins and quest
 * progress, and triggers level completion. OnTriggerEnter records the last animal touched and how
 * much one hit removes from its health bar. OnAttack applies that damage, and when the bar empties
 * it removes the animal's AI and colliders, pays 50 coins, marks its species dead and schedules
 * that species' handler five seconds later. While a species is marked dead, Update sinks its
 * corpse. The handler then destroys the corpse and, depending on
 * GameManager.Instance.currentLevel, updates the quest panel, adds to the player bar for every
 * species but the turtle, and schedules LevelUp once the level's target is met. The per-species
 * GameObject slots and dead flags are the shared state that links these stages.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lives on a child of the player object. Every animator call goes through transform.parent, so the
/// parent must carry an Animator with an IsAttacking bool, and this object needs a trigger collider
/// for OnTriggerEnter to fire.
/// </summary>
public class Attack : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Start so other scripts can reach this component without a
    /// reference. If several Attack components start, the one whose Start runs last is the one
    /// stored.
    /// </summary>
    public static Attack instance;
    Animator anim;
    /// <summary>
    /// Per-species dead flags, set in OnAttack when the current animal of that species dies. While
    /// a flag is true, Update sinks the matching corpse, and the matching DeadFun handler does
    /// nothing unless it is set. The turtle, lobster, chicken and spider handlers clear their flag
    /// after the level checks; the other handlers clear it before them.
    /// </summary>
    bool squirrelDead;
    bool frogdead;
    bool turtledead;
    bool spiderdead;
    bool snakedead;
    bool lobsterdead;
    bool mousedead;
    bool duckdead;
    bool eagledead;
    bool chickendead;
    bool rabbitdead;
    public bool EnemyDead;
    /// <summary>
    /// One slot per species holding the latest animal of that species seen by OnTriggerEnter, so
    /// entering a second squirrel replaces the first reference. OnAttack matches a kill to its
    /// species by comparing against these slots. Update moves the objects they hold, and the
    /// DeadFun handlers destroy and null them.
    /// </summary>
    GameObject turtle, squirrel, snake, frog, lobster, mouse, spider, duck, eagle, chicken, rabbit;
    /// <summary>
    /// Amount removed from the target's health-bar fill on each hit. OnTriggerEnter sets it from
    /// the species of the last animal entered, so it always belongs to the current target. The bar
    /// is an Image fill that runs from 0 to 1.
    /// </summary>
    float enemyDamage;
    /// <summary>
    /// Collider of the animal currently targeted; a non-null value means OnAttack will deal damage.
    /// Only OnTriggerEnter sets it, and only a killing hit in OnAttack clears it, so it keeps
    /// pointing at the last animal touched even after that animal walks away.
    /// </summary>
    Collider enemycolinfo;
    /// <summary>
    /// Attacked goes true on the first hit of a target and back to false only when that target
    /// dies. The four isXDead flags are set on a kill and never reset in this class. The
    /// lobster-and-spider and chicken-and-eagle pair quests read them to decide when both halves
    /// are done.
    /// </summary>
    public bool Attacked, isSpiderDead, isLobsterDead, isChickenDead, isEagleDead;
    /// <summary>
    /// Kill counters, one per species. They are incremented only on levels that have a quest for
    /// that species, and they supply the number before the slash in the quest panel text. Nothing
    /// in this class resets them, so they keep counting for as long as the component exists.
    /// </summary>
    int mouseDeadcount, chickenDeadcount, DuckDeadcount, EagleDeadcount, spiderDeadcount, squirrelDeadcount, snakeDeadcount, lobsterDeadcount, rabbitDeadcount, frogDeadcount, turtleDeadcount;
    /// <summary>
    /// Stores the singleton before any attack can happen and caches the parent's Animator. The
    /// attack methods still look the Animator up through transform.parent on each call.
    /// </summary>
    void Start()
    {
        instance = this;
        anim = transform.parent.GetComponent<Animator>();
    }
    /// <summary>
    /// Plays the attack animation on every call, but deals damage only when OnTriggerEnter has
    /// recorded a target. The kill branch runs once per animal: it clears enemycolinfo and destroys
    /// the body collider, so the same corpse cannot be selected again.
    /// </summary>
    public void OnAttack()
    {
        // Starts the attack pose on the player's Animator whether or not anything is in reach.
        transform.parent.GetComponent<Animator>().SetBool("IsAttacking", true);
        // Invoke finds AttackAnimFalse by its name string, so renaming that method means changing
        // this literal too. The 0.5 s delay lets the attack pose play before IsAttacking is
        // cleared.
        Invoke("AttackAnimFalse", 0.5f);
        // With no recorded target the call ends here, so the swing is purely visual.
        if (enemycolinfo != null)
        {
            // Stays true across repeated hits on the same animal and is reset at the end of the
            // kill branch.
            Attacked = true;
            // The health-bar Image is expected at the target's child 1, then that child's child 0,
            // and it is made visible on the first hit. These indexes depend on the animal's
            // hierarchy, and GetChild throws if a child is missing.
            enemycolinfo.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
            // Worked example of hits needed from a full bar of 1. A squirrel loses 0.04 per hit
            // and empties after about 25 hits. A turtle at 0.035 needs about 29, and a mouse or
            // frog at 0.05 about 20. Float rounding can add one extra hit.
            enemycolinfo.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount -= enemyDamage;
            // Uses <= rather than == so a fill that ends at zero after rounding still counts as a
            // kill.
            if (enemycolinfo.transform.GetChild(1).GetChild(0).GetComponent<Image>().fillAmount <= 0)
            {
                // Shows the coin popup, which CoinAnimFalse hides one second later.
                CoinAnimTrue();
                // Turns off the walking state, sets the die flag and jumps straight into the die
                // clip. Play switches state immediately rather than waiting for an Animator
                // transition.
                enemycolinfo.GetComponent<Animator>().SetBool("enemyMove", false);
                enemycolinfo.GetComponent<Animator>().SetBool("enemyDie", true); //Play enemy Die animation
                enemycolinfo.GetComponent<Animator>().Play("die");
                // The NavMeshAgent is turned off so it no longer steers the body. That stops path
                // following and lets Update lower the corpse through localPosition without the
                // agent moving it back.
                enemycolinfo.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;

                // Removing the body collider stops further trigger contacts, so OnTriggerEnter
                // cannot pick this corpse again. Removing AnimalAI stops the animal's behaviour.
                // Destroy takes effect at the end of the frame, so the rest of this call can still
                // use enemycolinfo.
                Destroy(enemycolinfo.GetComponent<BoxCollider>());
                Destroy(enemycolinfo.GetComponent<AnimalAI>());
                // Child 0 holds the animal's own attack collider and EnemyAttack script.
                // Destroying both stops the dying animal from hurting the player during the
                // five-second sink.
                Destroy(enemycolinfo.transform.GetChild(0).GetComponent<BoxCollider>());
                Destroy(enemycolinfo.transform.GetChild(0).GetComponent<EnemyAttack>());
                // Clears the attack pose at once on a kill instead of waiting for the 0.5 s
                // AttackAnimFalse.
                transform.parent.GetComponent<Animator>().SetBool("IsAttacking", false);
                // Each branch compares the dying object with one stored species slot.
                // OnTriggerEnter fills enemycolinfo and the matching slot in the same call, so the
                // branch for the target's own species is the one that matches.
                if (turtle == enemycolinfo.gameObject)
                {
                    // Setting the flag starts the sink in Update on the next frame, and
                    // TurtleDeadFun later requires it.
                    turtledead = true;
                    CoinAnimTrue();
                    // Adds 50 to the saved Points total and refreshes the on-screen earnings.
                    coinPrefsFun();
                    // The handler runs five seconds later, which gives Update that long to lower
                    // the corpse before it is destroyed. The method is named as a string, so a
                    // rename must be mirrored here. The same applies to every other DeadFun Invoke
                    // below.
                    Invoke("TurtleDeadFun", 5f);
                }
                if (squirrel == enemycolinfo.gameObject)
                {
                    squirrelDead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("squirrelDeadFun", 5f);
                }
                if (frog == enemycolinfo.gameObject)
                {
                    frogdead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("frogDeadFun", 5f);
                }
                if (lobster == enemycolinfo.gameObject)
                {
                    lobsterdead = true;
                    // isLobsterDead is kept for the lobster-and-spider pair check in
                    // lobsterDeadFun and SpiderDeadFun, while lobsterdead is the corpse flag the
                    // handler clears.
                    isLobsterDead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("lobsterDeadFun", 5f);
                }
                if (mouse == enemycolinfo.gameObject)
                {
                    mousedead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("mouseDeadFun", 5f);
                }
                if (spider == enemycolinfo.gameObject)
                {
                    spiderdead = true;
                    // isSpiderDead feeds the same lobster-and-spider pair check.
                    isSpiderDead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("SpiderDeadFun", 5f);
                }
                if (snake == enemycolinfo.gameObject)
                {
                    snakedead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("snakeDeadFun", 5f);
                }
                if (duck == enemycolinfo.gameObject)
                {
                    duckdead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("DuckDeadFun", 5f);
                }
                if (eagle == enemycolinfo.gameObject)
                {
                    eagledead = true;
                    // isEagleDead, with isChickenDead set in the chicken branch, feeds the
                    // chicken-and-eagle pair check in chickenDeadFun and EagleDeadFun.
                    isEagleDead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("EagleDeadFun", 5f);
                }
                if (chicken == enemycolinfo.gameObject)
                {
                    chickendead = true;
                    isChickenDead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("chickenDeadFun", 5f);
                }
                if (rabbit == enemycolinfo.gameObject)
                {
                    rabbitdead = true;
                    CoinAnimTrue();
                    coinPrefsFun();
                    Invoke("RabbitDeadFun", 5f);
                }
                // Clearing the target makes later OnAttack calls animation-only until
                // OnTriggerEnter records a new animal.
                enemycolinfo = null;
                // With the target gone, the attack button is made non-interactable and the red hit
                // overlay is hidden.
                GameManager.Instance.AttackButton.GetComponent<Button>().interactable = false;
                transform.parent.GetComponent<Animator>().SetBool("IsAttacking", false);
                GameManager.Instance.AttackedredImg.gameObject.SetActive(false);
                // Resets the flag raised on the first hit, now that the target is dead.
                Attacked = false;
            }
        }

    }
    /// <summary>
    /// Records an animal that enters this trigger as the current target, replacing any earlier one,
    /// and sets the per-hit damage for its species. Unity calls this only when at least one
    /// collider is a trigger and at least one object has a Rigidbody.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // Filters on eleven tags with CompareTag. An object with any other tag is ignored and
        // leaves the current target and damage unchanged.
        if (col.gameObject.CompareTag("squirrel") || col.gameObject.CompareTag("spider") || col.gameObject.CompareTag("snake") || col.gameObject.CompareTag("lobster") || col.gameObject.CompareTag("mouse") || col.gameObject.CompareTag("frog") || col.gameObject.CompareTag("turtle") || col.gameObject.CompareTag("duck") || col.gameObject.CompareTag("eagle") || col.gameObject.CompareTag("rabbit") || col.gameObject.CompareTag("chicken"))
        {
            // The Collider itself is stored, not just its GameObject, because OnAttack reaches the
            // health bar, Animator, NavMeshAgent and child components through it.
            enemycolinfo = col;
            // This chain repeats the tag test to choose the damage and the species slot. Each of
            // the eleven tags in the filter has exactly one branch, so enemyDamage is always set
            // for a recorded target.
            if (col.gameObject.tag == "squirrel")
            {
                // A squirrel loses 0.04 per hit, so 1 / 0.04 = 25 hits empty its bar.
                enemyDamage = 0.04f;
                squirrel = col.gameObject;
            }
            else if (col.gameObject.tag == "spider")
            {
                // Spiders, snakes and lobsters share 0.045 per hit. Since 1 / 0.045 ≈ 22.2, the
                // bar empties on about the 23rd hit.
                enemyDamage = 0.045f;
                spider = col.gameObject;
            }
            else if (col.gameObject.tag == "snake")
            {
                enemyDamage = 0.045f;
                snake = col.gameObject;
            }
            else if (col.gameObject.tag == "lobster")
            {
                enemyDamage = 0.045f;
                lobster = col.gameObject;
            }
            else if (col.gameObject.tag == "mouse")
            {
                // Mice and frogs take the largest bite, 0.05, so they fall in about 20 hits.
                enemyDamage = 0.05f;
                mouse = col.gameObject;
            }
            else if (col.gameObject.tag == "frog")
            {
                enemyDamage = 0.05f;
                frog = col.gameObject;
            }
            else if (col.gameObject.tag == "turtle")
            {
                // The turtle's 0.035 is the smallest value, so it takes the most hits: 1 / 0.035 ≈
                // 28.6, so about 29.
                enemyDamage = 0.035f;
                turtle = col.gameObject;
            }
            else if (col.gameObject.tag == "duck")
            {
                // Ducks, eagles, chickens and rabbits share the squirrel's 0.04, so about 25 hits
                // each.
                enemyDamage = 0.04f;
                duck = col.gameObject;
            }
            else if (col.gameObject.tag == "eagle")
            {
                enemyDamage = 0.04f;
                eagle = col.gameObject;
            }
            else if (col.gameObject.tag == "chicken")
            {
                enemyDamage = 0.04f;
                chicken = col.gameObject;
            }
            else if (col.gameObject.tag == "rabbit")
            {
                enemyDamage = 0.04f;
                rabbit = col.gameObject;
            }
        }
    }
    /// <summary>
    /// Sinks every corpse whose dead flag is set. Lerp from y toward y − 0.1 with t =
    /// Time.deltaTime lowers y by 0.1 × deltaTime each frame. At 60 fps that is about 0.0017 per
    /// frame, or 0.1 local units per second at any frame rate. Over the five seconds before its
    /// handler destroys it, a corpse drops about 0.5 units.
    /// </summary>
    void Update()
    {
        // The != null test uses Unity's overloaded equality, so a slot whose object was already
        // destroyed is skipped too. Movement is in local space, so it follows the parent's Y axis
        // if the animal is parented.
        if (turtle != null && turtledead == true)
        {
            turtle.transform.localPosition = Vector3.Lerp(turtle.transform.localPosition, new Vector3(turtle.transform.localPosition.x, turtle.transform.localPosition.y - 0.1F, turtle.transform.localPosition.z), Time.deltaTime);
        }
        if (squirrel != null && squirrelDead == true)
        {
            squirrel.transform.localPosition = Vector3.Lerp(squirrel.transform.localPosition, new Vector3(squirrel.transform.localPosition.x, squirrel.transform.localPosition.y - 0.1F, squirrel.transform.localPosition.z), Time.deltaTime);
        }
        if (frog != null && frogdead == true)
        {
            frog.transform.localPosition = Vector3.Lerp(frog.transform.localPosition, new Vector3(frog.transform.localPosition.x, frog.transform.localPosition.y - 0.1F, frog.transform.localPosition.z), Time.deltaTime);
        }
        if (lobster != null && lobsterdead == true)
        {
            lobster.transform.localPosition = Vector3.Lerp(lobster.transform.localPosition, new Vector3(lobster.transform.localPosition.x, lobster.transform.localPosition.y - 0.1F, lobster.transform.localPosition.z), Time.deltaTime);
        }
        if (mouse != null && mousedead == true)
        {
            mouse.transform.localPosition = Vector3.Lerp(mouse.transform.localPosition, new Vector3(mouse.transform.localPosition.x, mouse.transform.localPosition.y - 0.1F, mouse.transform.localPosition.z), Time.deltaTime);
        }
        if (spider != null && spiderdead == true)
        {
            spider.transform.localPosition = Vector3.Lerp(spider.transform.localPosition, new Vector3(spider.transform.localPosition.x, spider.transform.localPosition.y - 0.1F, spider.transform.localPosition.z), Time.deltaTime);
        }
        if (snake != null && snakedead == true)
        {
            snake.transform.localPosition = Vector3.Lerp(snake.transform.localPosition, new Vector3(snake.transform.localPosition.x, snake.transform.localPosition.y - 0.1F, snake.transform.localPosition.z), Time.deltaTime);
        }
        if (duck != null && duckdead == true)
        {
            duck.transform.localPosition = Vector3.Lerp(duck.transform.localPosition, new Vector3(duck.transform.localPosition.x, duck.transform.localPosition.y - 0.1F, duck.transform.localPosition.z), Time.deltaTime);
        }
        if (eagle != null && eagledead == true)
        {
            eagle.transform.localPosition = Vector3.Lerp(eagle.transform.localPosition, new Vector3(eagle.transform.localPosition.x, eagle.transform.localPosition.y - 0.1F, eagle.transform.localPosition.z), Time.deltaTime);
        }
        if (chicken != null && chickendead == true)
        {
            chicken.transform.localPosition = Vector3.Lerp(chicken.transform.localPosition, new Vector3(chicken.transform.localPosition.x, chicken.transform.localPosition.y - 0.1F, chicken.transform.localPosition.z), Time.deltaTime);
        }
        // Every species repeats this block. Adding a species means adding a block here plus a dead
        // flag, a slot, a tag branch, a kill branch in OnAttack and a DeadFun handler.
        if (rabbit != null && rabbitdead == true)
        {
            rabbit.transform.localPosition = Vector3.Lerp(rabbit.transform.localPosition, new Vector3(rabbit.transform.localPosition.x, rabbit.transform.localPosition.y - 0.1F, rabbit.transform.localPosition.z), Time.deltaTime);
        }

    }
    /// <summary>
    /// Runs five seconds after a turtle kill, and does nothing unless both the slot and the flag
    /// are still set. It destroys the corpse and, on levels 14, 27 and 37, counts the kill toward a
    /// one-turtle quest. Unlike the other handlers, it neither adds to PlayerFill nor shows
    /// HealthAnimText.
    /// </summary>
    void TurtleDeadFun()
    {
        if (turtle != null && turtledead == true)
        {

            // Nulling the slot right away is what stops Update from moving it, since turtledead
            // stays true until the end of this method.
            Destroy(turtle.gameObject);
            turtle = null;
            // Only these three levels have a turtle quest. On any other level the corpse is still
            // removed, but nothing is counted.
            if (GameManager.Instance.currentLevel == 14)
            {
                turtleDeadcount++;
                // Shows the turtle pickup icon, which HealthAnimFalse hides one second later.
                GameManager.Instance.turtleCollectImg.SetActive(true);
                // Quest panel child 12 is the turtle row. Its first child holds the Text showing
                // kills over target, for example 1/1 after the first kill.
                GameManager.Instance.QuestPanel.transform.GetChild(12).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(12).GetChild(0).GetComponent<Text>().text = turtleDeadcount.ToString() + "/1";
                // questout on and questin off drive the quest panel's Animator, and GameManager's
                // own questout field is set to match.
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                Invoke("HealthAnimFalse", 1f);
                // Once the count reaches the one-turtle target, level completion is scheduled
                // three seconds later through LevelUp.
                if (turtleDeadcount == 1)
                {
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 27)
            {
                turtleDeadcount++;
                GameManager.Instance.turtleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(12).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(12).GetChild(0).GetComponent<Text>().text = turtleDeadcount.ToString() + "/1";
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                Invoke("HealthAnimFalse", 1f);
                if (turtleDeadcount == 1)
                {
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 37)
            {
                turtleDeadcount++;
                GameManager.Instance.turtleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(12).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(12).GetChild(0).GetComponent<Text>().text = turtleDeadcount.ToString() + "/1";
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                Invoke("HealthAnimFalse", 1f);
                if (turtleDeadcount == 1)
                {
                    Invoke("LevelUp", 3f);
                }
            }
            // Cleared after the level checks; together with the nulled slot, this ends this
            // turtle's handling.
            turtledead = false;
        }
    }

    /// <summary>
    /// Removes a squirrel corpse five seconds after the kill. On levels 7, 20, 29, 30 and 39 it
    /// counts the kill toward a one-squirrel quest, adds to the player bar and schedules LevelUp
    /// one second later.
    /// </summary>
    void squirrelDeadFun()
    {

        if (squirrel != null && squirrelDead == true)
        {
            Destroy(squirrel.gameObject);
            squirrel = null;
            // The slot and flag are both cleared before the quest update, so the rest of the
            // method only touches GameManager UI and counters.
            squirrelDead = false;
            if (GameManager.Instance.currentLevel == 7)
            {
                squirrelDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.SquirrelCollectImg.SetActive(true);
                // Quest panel child 7 is the squirrel row.
                GameManager.Instance.QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).GetChild(0).GetComponent<Text>().text = squirrelDeadcount.ToString() + "/1";
                // The health text appears together with the PlayerFill increase below, and
                // HealthAnimFalse hides it one second later.
                GameManager.Instance.HealthAnimText.SetActive(true);
                // Adds 0.35 to the player's fill bar for the kill. Image.fillAmount is held within
                // 0 to 1, so from 0.8 it stops at 1 rather than 1.15.
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (squirrelDeadcount == 1)
                {
                    // One second, shorter than the turtle's three, before the level-complete call.
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 20)
            {
                squirrelDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.SquirrelCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).GetChild(0).GetComponent<Text>().text = squirrelDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (squirrelDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 29)
            {
                squirrelDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.SquirrelCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).GetChild(0).GetComponent<Text>().text = squirrelDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (squirrelDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 30)
            {
                squirrelDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.SquirrelCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).GetChild(0).GetComponent<Text>().text = squirrelDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (squirrelDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 39)
            {
                squirrelDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.SquirrelCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(7).GetChild(0).GetComponent<Text>().text = squirrelDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (squirrelDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
        }
    }
    /// <summary>
    /// Handles frog corpses on levels 13, 26 and 36, where the quest needs two frogs. After each
    /// kill the Pointner target moves to the object tagged frog1, and the second kill completes the
    /// level.
    /// </summary>
    void frogDeadFun()
    {
        if (frog != null && frogdead == true)
        {

            Destroy(frog.gameObject);
            frog = null;
            frogdead = false;
            if (GameManager.Instance.currentLevel == 13)
            {
                frogDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.frogCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(11).gameObject.SetActive(true);
                // Quest panel child 11 is the frog row, and the /2 target matches the count
                // checked below.
                GameManager.Instance.QuestPanel.transform.GetChild(11).GetChild(0).GetComponent<Text>().text = frogDeadcount.ToString() + "/2";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                // FindGameObjectWithTag returns null when no active object carries the frog1 tag,
                // so Target becomes null once none remains.
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("frog1");
                Invoke("HealthAnimFalse", 1f);
                // Worked example: the first frog makes the count 1 and the text 1/2, with no
                // level-up. The second makes it 2 and the text 2/2, and LevelUp follows in one
                // second.
                if (frogDeadcount == 2)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 26)
            {
                frogDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.frogCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(11).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(11).GetChild(0).GetComponent<Text>().text = frogDeadcount.ToString() + "/2";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("frog1");
                Invoke("HealthAnimFalse", 1f);
                if (frogDeadcount == 2)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 36)
            {
                frogDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.frogCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(11).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(11).GetChild(0).GetComponent<Text>().text = frogDeadcount.ToString() + "/2";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("frog1");
                Invoke("HealthAnimFalse", 1f);
                if (frogDeadcount == 2)
                {
                    Invoke("LevelUp", 1f);
                }
            }
        }
    }
    /// <summary>
    /// Handles lobster corpses on levels 9, 12, 22, 25, 32 and 35, which pair a lobster with a
    /// spider. Completion depends on the isLobsterDead and isSpiderDead flags set in OnAttack, not
    /// on lobsterDeadcount. A handler that runs after both animals have been killed is the one that
    /// schedules LevelUp.
    /// </summary>
    void lobsterDeadFun()
    {
        if (lobster != null && lobsterdead == true)
        {

            Destroy(lobster.gameObject);
            lobster = null;
            if (GameManager.Instance.currentLevel == 9)
            {
                lobsterDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.lobsterCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                // Quest panel child 9 is the lobster row, shown as count over 1.
                GameManager.Instance.QuestPanel.transform.GetChild(9).GetChild(0).GetComponent<Text>().text = lobsterDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                // Target2 is aimed at the object tagged spider so the player is guided to the
                // other half of the pair. It becomes null once no spider-tagged object remains.
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("spider");
                Invoke("HealthAnimFalse", 1f);
                // Example: if the lobster dies first while the spider lives, isSpiderDead is false
                // and nothing is scheduled here. The spider's later handler then finds both flags
                // set and schedules the level-up.
                if (isLobsterDead && isSpiderDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 12)
            {
                lobsterDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.lobsterCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).GetChild(0).GetComponent<Text>().text = lobsterDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("spider");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 22)
            {
                lobsterDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.lobsterCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).GetChild(0).GetComponent<Text>().text = lobsterDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("spider");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 25)
            {
                lobsterDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.lobsterCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).GetChild(0).GetComponent<Text>().text = lobsterDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("spider");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 32)
            {
                lobsterDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.lobsterCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).GetChild(0).GetComponent<Text>().text = lobsterDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("spider");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 35)
            {
                lobsterDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.lobsterCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(9).GetChild(0).GetComponent<Text>().text = lobsterDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("spider");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            // Cleared only after the level checks, while the slot was nulled at the top.
            lobsterdead = false;
        }
    }
    /// <summary>
    /// Level 15 runs a two-mouse quest that moves Pointner.Target to the object tagged Mouse1 after
    /// each kill. Level 2 runs a one-mouse quest with no pointer change. Quest panel child 2 shows
    /// the counter for both.
    /// </summary>
    void mouseDeadFun()
    {
        if (mouse != null && mousedead == true)
        {

            Destroy(mouse.gameObject);
            mouse = null;
            mousedead = false;
            if (GameManager.Instance.currentLevel == 15)
            {
                mouseDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.moueCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(2).gameObject.SetActive(true);
                // On level 15 the first kill reads 1/2 and the second 2/2, which schedules LevelUp
                // after one second.
                GameManager.Instance.QuestPanel.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = mouseDeadcount.ToString() + "/2";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("Mouse1");
                Invoke("HealthAnimFalse", 1f);
                if (mouseDeadcount == 2)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 2)
            {
                mouseDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.moueCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(2).gameObject.SetActive(true);
                // Level 2 uses a target of 1, so its first kill completes the level.
                GameManager.Instance.QuestPanel.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = mouseDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (mouseDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
        }
    }
    /// <summary>
    /// Handles snake corpses on levels 8, 21 and 31. Each is a one-snake quest tracked in quest
    /// panel child 8, with LevelUp one second after the kill.
    /// </summary>
    void snakeDeadFun()
    {
        if (snake != null && snakedead == true)
        {

            Destroy(snake.gameObject);
            snake = null;
            snakedead = false;
            if (GameManager.Instance.currentLevel == 8)
            {
                snakeDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.snakeCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(8).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(8).GetChild(0).GetComponent<Text>().text = snakeDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (snakeDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            if (GameManager.Instance.currentLevel == 21)
            {
                snakeDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.snakeCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(8).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(8).GetChild(0).GetComponent<Text>().text = snakeDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (snakeDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            if (GameManager.Instance.currentLevel == 31)
            {
                snakeDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.snakeCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(8).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(8).GetChild(0).GetComponent<Text>().text = snakeDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (snakeDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
        }
    }
    /// <summary>
    /// Levels 3 and 16 run a one-chicken quest. Levels 11, 24 and 34 pair the chicken with an
    /// eagle: they use isChickenDead and isEagleDead for completion and aim Target2 at the eagle.
    /// Quest panel child 3 holds the chicken counter in both cases.
    /// </summary>
    void chickenDeadFun()
    {
        if (chicken != null && chickendead == true)
        {
            Destroy(chicken.gameObject);
            chicken = null;
            if (GameManager.Instance.currentLevel == 3)
            {
                chickenDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.chickenCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = chickenDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (chickenDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 16)
            {
                chickenDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.chickenCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = chickenDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (chickenDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            // The paired-quest levels are tested in their own if chain after the solo levels.
            if (GameManager.Instance.currentLevel == 11)
            {
                chickenDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.chickenCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = chickenDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                // Target2 now points at the remaining eagle, or at null once no eagle-tagged
                // object exists.
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("eagle");
                Invoke("HealthAnimFalse", 1f);
                // A handler that runs with both flags already set schedules LevelUp three seconds
                // later.
                if (isChickenDead && isEagleDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 24)
            {
                chickenDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.chickenCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = chickenDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("eagle");
                Invoke("HealthAnimFalse", 1f);
                if (isChickenDead && isEagleDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 34)
            {
                chickenDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.chickenCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = chickenDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target2 = GameObject.FindGameObjectWithTag("eagle");
                Invoke("HealthAnimFalse", 1f);
                if (isChickenDead && isEagleDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            // Cleared after the level checks, as the lobster and spider handlers also do.
            chickendead = false;
        }
    }
    /// <summary>
    /// Duck kills count on levels 4 and 17, each needing one duck, in quest panel child 4, with
    /// LevelUp one second later.
    /// </summary>
    void DuckDeadFun()
    {

        if (duck != null && duckdead == true)
        {
            Destroy(duck.gameObject);
            duck = null;
            duckdead = false;
            if (GameManager.Instance.currentLevel == 4)
            {
                DuckDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.duckCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(4).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = DuckDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (DuckDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 17)
            {
                DuckDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.duckCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(4).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = DuckDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (DuckDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
        }
    }
    /// <summary>
    /// Levels 5, 18, 28 and 38 are one-eagle quests. Levels 11, 24 and 34 repeat chickenDeadFun's
    /// pair check. Quest panel child 5 shows the eagle counter.
    /// </summary>
    void EagleDeadFun()
    {

        if (eagle != null && eagledead == true)
        {
            Destroy(eagle.gameObject);
            eagle = null;
            eagledead = false;
            if (GameManager.Instance.currentLevel == 5)
            {
                EagleDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.eagleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = EagleDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (EagleDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 18)
            {
                EagleDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.eagleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = EagleDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (EagleDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 28)
            {
                EagleDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.eagleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = EagleDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (EagleDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 38)
            {
                EagleDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.eagleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = EagleDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (EagleDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 11)
            {
                EagleDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.eagleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = EagleDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                // Target is aimed at the chicken, while chickenDeadFun sets Target2 to the eagle.
                // Each pair handler therefore sets a different Pointner field to the surviving
                // partner.
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("chicken");
                Invoke("HealthAnimFalse", 1f);
                if (isChickenDead && isEagleDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 24)
            {
                EagleDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.eagleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = EagleDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("chicken");
                Invoke("HealthAnimFalse", 1f);
                if (isChickenDead && isEagleDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 34)
            {
                EagleDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.eagleCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(5).GetChild(0).GetComponent<Text>().text = EagleDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("chicken");
                Invoke("HealthAnimFalse", 1f);
                if (isChickenDead && isEagleDead)
                {
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
        }
    }
    /// <summary>
    /// Levels 6, 18 and 19 are one-spider quests. Levels 9, 12, 22, 25, 32 and 35 pair the spider
    /// with the lobster and aim Pointner.Target at the lobster. Quest panel child 6 shows the
    /// spider counter.
    /// </summary>
    void SpiderDeadFun()
    {

        if (spider != null && spiderdead == true)
        {
            Destroy(spider.gameObject);
            spider = null;
            if (GameManager.Instance.currentLevel == 6)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (spiderDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 18)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (spiderDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 19)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (spiderDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 9)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("lobster");
                Invoke("HealthAnimFalse", 1f);
                // In the pair case, this handler sets the quest panel animation flags again before
                // scheduling LevelUp, which lobsterDeadFun does not do.
                if (isLobsterDead && isSpiderDead)
                {
                    GameManager.Instance.questanim.SetBool("questout", true);
                    GameManager.Instance.questanim.SetBool("questin", false);
                    GameManager.Instance.questout = true;
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 12)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("lobster");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    GameManager.Instance.questanim.SetBool("questout", true);
                    GameManager.Instance.questanim.SetBool("questin", false);
                    GameManager.Instance.questout = true;
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 22)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("lobster");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    GameManager.Instance.questanim.SetBool("questout", true);
                    GameManager.Instance.questanim.SetBool("questin", false);
                    GameManager.Instance.questout = true;
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 25)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("lobster");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    GameManager.Instance.questanim.SetBool("questout", true);
                    GameManager.Instance.questanim.SetBool("questin", false);
                    GameManager.Instance.questout = true;
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 32)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("lobster");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    GameManager.Instance.questanim.SetBool("questout", true);
                    GameManager.Instance.questanim.SetBool("questin", false);
                    GameManager.Instance.questout = true;
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            else if (GameManager.Instance.currentLevel == 35)
            {
                spiderDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.spiderCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = spiderDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Pointner.Instance.Target = GameObject.FindGameObjectWithTag("lobster");
                Invoke("HealthAnimFalse", 1f);
                if (isLobsterDead && isSpiderDead)
                {
                    GameManager.Instance.questanim.SetBool("questout", true);
                    GameManager.Instance.questanim.SetBool("questin", false);
                    GameManager.Instance.questout = true;
                    Invoke("HealthAnimFalse", 1f);
                    Invoke("LevelUp", 3f);
                }
            }
            // Cleared last, after the level checks.
            spiderdead = false;
        }
    }
    /// <summary>
    /// Rabbit kills count on levels 10, 23 and 33. Each is a one-rabbit quest shown in quest panel
    /// child 10, with LevelUp one second later.
    /// </summary>
    void RabbitDeadFun()
    {
        if (rabbit != null && rabbitdead == true)
        {
            Destroy(rabbit.gameObject);
            rabbit = null;
            rabbitdead = false;
            if (GameManager.Instance.currentLevel == 10)
            {
                rabbitDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.rabbitCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(10).GetChild(0).GetComponent<Text>().text = rabbitDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (rabbitDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 23)
            {
                rabbitDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.rabbitCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(10).GetChild(0).GetComponent<Text>().text = rabbitDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (rabbitDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
            else if (GameManager.Instance.currentLevel == 33)
            {
                rabbitDeadcount++;
                GameManager.Instance.questanim.SetBool("questout", true);
                GameManager.Instance.questanim.SetBool("questin", false);
                GameManager.Instance.questout = true;
                GameManager.Instance.rabbitCollectImg.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(10).gameObject.SetActive(true);
                GameManager.Instance.QuestPanel.transform.GetChild(10).GetChild(0).GetComponent<Text>().text = rabbitDeadcount.ToString() + "/1";
                GameManager.Instance.HealthAnimText.SetActive(true);
                GameManager.Instance.PlayerFill.fillAmount += 0.35f;
                Invoke("HealthAnimFalse", 1f);
                if (rabbitDeadcount == 1)
                {
                    Invoke("LevelUp", 1f);
                }
            }
        }
    }
    /// <summary>
    /// Target of every delayed level-complete Invoke in this class. It has no parameters because
    /// Invoke cannot pass arguments.
    /// </summary>
    void LevelUp()
    {
        GameManager.Instance.LevelCompletefunction();
    }
    /// <summary>
    /// Shows the coin popup and schedules its hide. A second call within the second queues another
    /// hide, and the first hide to fire removes the image.
    /// </summary>
    void CoinAnimTrue()
    {
        GameManager.Instance.CoinAnimImg.SetActive(true);
        Invoke("CoinAnimFalse", 1f);
    }
    void CoinAnimFalse()
    {
        GameManager.Instance.CoinAnimImg.SetActive(false);
    }
    void DeadAnimsFalse()
    {
    }
    /// <summary>
    /// Adds 50 to the Points key in PlayerPrefs and shows the new total. GetInt returns 0 when the
    /// key does not exist, so the first kill stores 50; with 120 saved, a kill stores 170.
    /// </summary>
    void coinPrefsFun()
    {
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 50); //Extra 50 Coins added
        GameManager.Instance.GamePlayEarnings.text = PlayerPrefs.GetInt("Points").ToString();
    }
    /// <summary>
    /// Shared one-second cleanup for the kill handlers. It hides the health text and every collect
    /// icon, including the berry, nuts, apple and cheese icons that this class never shows, so one
    /// call clears whichever popup is up.
    /// </summary>
    void HealthAnimFalse()
    {
        GameManager.Instance.HealthAnimText.SetActive(false);
        GameManager.Instance.BerryCollectimg.SetActive(false);
        GameManager.Instance.nutsCollectImg.SetActive(false);
        GameManager.Instance.appleCollectImg.SetActive(false);
        GameManager.Instance.cheeseCollectImg.SetActive(false);
        GameManager.Instance.moueCollectImg.SetActive(false);
        GameManager.Instance.chickenCollectImg.SetActive(false);
        GameManager.Instance.duckCollectImg.SetActive(false);
        GameManager.Instance.eagleCollectImg.SetActive(false);
        GameManager.Instance.spiderCollectImg.SetActive(false);
        GameManager.Instance.SquirrelCollectImg.SetActive(false);
        GameManager.Instance.snakeCollectImg.SetActive(false);
        GameManager.Instance.lobsterCollectImg.SetActive(false);
        GameManager.Instance.rabbitCollectImg.SetActive(false);
        GameManager.Instance.frogCollectImg.SetActive(false);
        GameManager.Instance.turtleCollectImg.SetActive(false);
    }
    /// <summary>
    /// Ends the attack pose 0.5 s after OnAttack starts it. On a kill, OnAttack has already cleared
    /// IsAttacking, so this call just sets it false again.
    /// </summary>
    void AttackAnimFalse()
    {
        transform.parent.GetComponent<Animator>().SetBool("IsAttacking", false);
    }
}
