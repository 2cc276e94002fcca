// Stand-in for the FPS player kit: the player, its weapons and its movement. The kit's enemies
// and pickups, which call the game's EnemyDied, TaskCompleted and the like, are not here: in a
// session those calls are typed.
using System.Collections;
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
    public int ammo;
    public Sprite weaponImage;
}

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;
    public int currentWeapon;

    // Switches to the slot only when the player has its weapon.
    public IEnumerator SelectWeapon(int index, bool quickSwitch, bool silent)
    {
        if (weaponOrder[index].GetComponent<WeaponBehavior>().haveWeapon)
        {
            currentWeapon = index;
            Debug.Log("Player: weapon " + index + " selected");
        }
        yield return null;
    }
}

public class InputControl : MonoBehaviour
{
    public void MovePlayer(GameObject point)
    {
        transform.position = point.transform.position;
        Debug.Log("Player: moved to " + point.name);
    }
}
