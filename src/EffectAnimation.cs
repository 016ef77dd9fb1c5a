/*
 * Moves an effect object each frame along move at speed until it enters a trigger, then shows an
 * optional explosion at its position plus exOffset. On enable it can scatter its start
 * horizontally within randRadius, aim at parent, and randomize the x and z of its direction. On
 * disable it hides the explosion and returns to the position captured in Awake, so each reuse
 * starts from the same origin.
 */
using UnityEngine;

public class EffectAnimation : MonoBehaviour
{
    public Transform parent;
    public GameObject explosion;

    public Vector3 move;
    public float speed;

    bool isColl;
    public bool isRand;

    public bool isDest;
    Vector3 dest;

    public float randRadius;
    Vector3 origin;

    public Vector3 exOffset;

    public bool isRandXZ;
    public Vector3 randXZ;

    Rigidbody rb;

    void Awake()
    {
        origin = transform.position;
        rb = GetComponent<Rigidbody>();
    }

    void OnEnable()
    {
        rb.WakeUp();

        if (isRand)
        {
            var pos = transform.position;
            pos += (Random.insideUnitSphere * randRadius);
            // Restoring y keeps the random offset in the horizontal plane.
            pos.y = transform.position.y;
            transform.position = pos;
        }

        if (isDest)
        {
            dest = parent.position - transform.position;
            move = dest.normalized;
        }

        if (isRandXZ)
        {
            var tempMove = move;
            var randX = Util.Rand(-randXZ.x, randXZ.x);
            var randZ = Util.Rand(-randXZ.z, randXZ.z);
            tempMove.x = randX;
            tempMove.z = randZ;
            move = tempMove;
        }
    }

    void Update()
    {
        if (!isColl)
        {
            transform.position += move * speed * Time.deltaTime;
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        if (explosion != null)
        {
            explosion.transform.position = transform.position + exOffset;
            explosion.SetActive(true);
        }

        isColl = true;
    }

    private void OnDisable()
    {
        if (explosion != null)
        {
            explosion.SetActive(false);
        }
        isColl = false;
        transform.position = origin;
    }
}
