using UnityEngine;

/// <summary>
/// The player's state that the other scripts read and set. Its controls (keys, running, attacks) set
/// these flags and the animator's values; they are not part of these scripts.
/// </summary>
public class Player : MonoBehaviour
{
    [HideInInspector]
    public Animator anim;
    public float health;
    public float runSpeed;
    public bool dead;
    public bool bridgeDead;
    public bool stairs;
    public bool activateShield;
    public int deadEnemy;
    public string WhatTypeOfEnemy;

    [Header("Power of attacks")]
    public float PowerFight1;
    public float PowerFightBow;
    public float PowerFireArrow;
    public float PowerFireRock;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void ApplyDamage(float power)
    {
        health -= power;
        if (health <= 0)
        {
            dead = true;
        }
    }
}
