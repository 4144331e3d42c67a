using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;
using UnityEngine.SceneManagement;

public class Punch : MonoBehaviour
{
    public int playerId = 0; // The Rewired id of this player

    public Transform explosionPrefab;
    [Header("Explosion Options")]
    public float explosionRadius = 12.5f;
    public float explosionForce = 4000f;

    public bool explode;

    public bool ispunchable;
    public bool ispunching;

    float randomTime;

    bool routineStarted;
    private Player player;
    public Collider[] colliders;

    int playersInside;

    /// <summary>
    /// Set while at least one player is inside; it is cleared when the last one leaves.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            playersInside++;
            ispunchable = true;
        }
    }
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            playersInside--;
            ispunchable = playersInside > 0;
        }
    }

    void Awake()
    {
        player = ReInput.players.GetPlayer(playerId);
    }

    IEnumerator Punching()
    {
        ispunching = true;
        yield return new WaitForSeconds(0.5f);
        ispunching = false;
    }

    IEnumerator Explode()
    {
        // Zero seconds still resumes on a later frame, using the position at that time.
        yield return new WaitForSeconds(0f);
        Vector3 explosionPos = transform.position;

        Collider[] colliders = Physics.OverlapSphere(explosionPos, explosionRadius);

        foreach (Collider hit in colliders)
        {
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            // Only colliders whose own object has a Rigidbody are pushed.
            if (rb != null)
                rb.AddExplosionForce(explosionForce, explosionPos, explosionRadius);

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Holding the button starts a new timer every frame.
        if (player.GetButton("Hit"))
        {
            StartCoroutine(Punching());
        }
        // One blast per punch: the punch is used up when its blast starts.
        if (ispunchable && ispunching)
        {
            ispunching = false;
            StartCoroutine(Explode());
        }
        if (explode && !routineStarted)
        {
            routineStarted = true;
        }
    }
}
