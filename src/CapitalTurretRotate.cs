/*
 * Aims a turret cannon at a player ship. It fires projectile from muzzle when a forward raycast
 * from the turret hits any player-tagged ship and the reload time has passed.
 */
using UnityEngine;

public class CapitalTurretRotate : MonoBehaviour
{
    public GameObject target;
    public bool inView;
    public Transform cannon;
    public Transform muzzle;
    public Transform projectile;
    public int nextFireTime;
    public int reloadTime;
    public float turnSpeed;
    public Transform[] muzzlePositions;

    void Update()
    {
        RaycastHit hit = default(RaycastHit);
        Debug.DrawLine(transform.position, hit.point);
        if (target = GameObject.FindWithTag("Player"))
        target = GameObject.FindWithTag("Player");
        else target = GameObject.FindWithTag ("PlayerF");
        if (!target)
        target = GameObject.FindWithTag("PlayerB");

        Transform targetTransform = target.transform;
        // The look rotation uses Vector3.forward as up. Zeroing the raw x and y quaternion parts
        // leaves a turn about the z axis only.
        Quaternion rotation = Quaternion.LookRotation(cannon.position - targetTransform.position, Vector3.forward);
        rotation.y = 0;
        rotation.x = 0;
        cannon.rotation = rotation;

        // inView holds only while the ray meets the player this frame.
        inView = false;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
            if (hit.transform.tag == "Player" || hit.transform.tag == "PlayerF" || hit.transform.tag == "PlayerB")
                inView = true;
        if (Time.time >= nextFireTime && inView)
            Shoot();
    }


    public virtual void Shoot()
    {
        // The next fire time is truncated to whole seconds: at Time.time 12.7 with reloadTime 3 it
        // becomes 15.
        nextFireTime = (int)(Time.time + reloadTime);
        Instantiate(projectile, muzzle.position, muzzle.rotation);
    }
}
