using UnityEngine;

/// <summary>
/// This ParticleSystem class allows the system to be automatically destroyed when the Particles are no longer visible.
/// </summary>
public class ParticleSystemAutoDestroy : MonoBehaviour
{
    ParticleSystem ps;

    public void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }

    public void Update()
    {
        // The null check leaves objects without a ParticleSystem alone. Destruction waits until
        // IsAlive reports no live particles.
        if (ps && !ps.IsAlive())
        {
            Destroy(gameObject);
        }
    }
}
