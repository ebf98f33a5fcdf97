/*
 * Spawns corpse and blood prefabs under the scene's corpse container at a monster's position and
 * scale, and sets the monster's isCorpse flag. The constructor loads the three blood prefabs into
 * static fields and hooks the monster and boss death events, so the CreateCorpseBlood calls from
 * those listeners depend on it having run. The listeners skip monsters already flagged, so a
 * monster already given a corpse by another Create method gets no blood on top.
 */
using UnityEngine;

public class CorpseManager{
    static Object blood0;
    static Object blood;
    static Object blood2;
    /// <summary>
    /// Each construction adds another pair of listeners, so building it twice spawns two blood
    /// effects per death.
    /// </summary>
    public CorpseManager(){
        blood0 = Resources.Load("Stage/Role/Monster/Corpse/Blood/Blood0");
        blood = Resources.Load("Stage/Role/Monster/Corpse/Blood/Blood");
        blood2 = Resources.Load("Stage/Role/Monster/Corpse/Blood/Blood2");

        MonoSingleton<MissionManager>.Instance.onMonsterDead.AddListener((monster)=>{
            if(!monster.isCorpse){
                if(Extension.R(0.05f)){
                    CreateCorpseBlood(monster,blood);
                }else{
                    CreateCorpseBlood(monster,blood0);
                }
            }
        });
        MonoSingleton<MissionManager>.Instance.onBossDead.AddListener((monster)=>{
            if(!monster.isCorpse){
                CreateCorpseBlood(monster,blood2);
            }
        });
    }

    public static void CreateCorpse(Monster monster){
        monster.isCorpse = true;
         GameObject corpse = GameObject.Instantiate(Resources.Load("Effect/Role/Dead/Dead3"),MonoSingleton<SceneManager>.Instance.corpseBox) as GameObject;
         corpse.transform.position = monster.transform.position;
         corpse.transform.localScale = monster.transform.localScale;
    }

    public static void CreateCorpseBlood(Monster monster,Object o){
        monster.isCorpse = true;
         GameObject corpse = GameObject.Instantiate(o,MonoSingleton<SceneManager>.Instance.corpseBox) as GameObject;
         corpse.transform.position = monster.transform.position;
         corpse.transform.localScale = monster.transform.localScale;
    }

    public static void CreateCorpseThunder(Monster monster,Vector3 point, Vector2 force){
        monster.isCorpse = true;
         GameObject corpse = GameObject.Instantiate(Resources.Load("Stage/Role/Monster/Corpse/Thunder/ThunderCorpse"),MonoSingleton<SceneManager>.Instance.corpseBox) as GameObject;
         corpse.transform.position = monster.transform.position;
         corpse.transform.localScale = monster.transform.localScale;
         // Copies the monster's current sprite so the corpse shows its last frame, then pushes it
         // away from point: the offset is multiplied component-wise by force, so a monster at
         // (3,0) hit from (1,0) with force (50,10) gets (100,0).
         corpse.GetComponent<SpriteRenderer>().sprite = monster.mainBody.spriteRenderer.sprite;
         corpse.GetComponent<Rigidbody2D>().AddForce((Vector2)(monster.transform.position - point)*force);
    }

    public static void CreateCorpseFire(Monster monster,Vector3 point, Vector2 force){
        monster.isCorpse = true;
         GameObject corpse = GameObject.Instantiate(Resources.Load("Stage/Role/Monster/Corpse/Fire/FireCorpse"),MonoSingleton<SceneManager>.Instance.corpseBox) as GameObject;
         corpse.transform.position = monster.transform.position;
         corpse.transform.localScale = monster.transform.localScale;
         corpse.GetComponent<SpriteRenderer>().sprite = monster.mainBody.spriteRenderer.sprite;
         corpse.GetComponent<Rigidbody2D>().AddForce((Vector2)(monster.transform.position - point)*force);
    }

    public static void CreateCorpseIce(Monster monster,Vector3 point, Vector2 force){
        monster.isCorpse = true;
         GameObject corpse = GameObject.Instantiate(Resources.Load("Stage/Role/Monster/Corpse/Ice/IceCorpse"),MonoSingleton<SceneManager>.Instance.corpseBox) as GameObject;
         corpse.transform.position = monster.transform.position;
         corpse.transform.localScale = monster.transform.localScale;
         // The ice corpse works out its own push from the two positions and the force, instead of
         // a Rigidbody2D force being applied here.
         corpse.GetComponent<CorpseIce>().Force(monster.transform.position, point, force);
    }
}
