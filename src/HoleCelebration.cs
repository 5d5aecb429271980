using UnityEngine;

/// <summary>
/// Shows the celebration ball (a copy of the player's ball, handed in by PuttPuttWorld.AddGolf) with its
/// particles at the hole, then hides it again.
/// </summary>
public class HoleCelebration : MonoBehaviour
{
    public GameObject Ball;
    public ParticleSystem[] particles;
    public float celebrationTime = 3f;

    public void Celebrate(Vector3 position)
    {
        transform.position = position;
        Ball.SetActive(true);
        Ball.transform.localScale = Vector3.zero;
        LeanTween.scale(Ball, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutElastic);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Play();
        }
        Invoke("EndCelebration", celebrationTime);
    }

    void EndCelebration()
    {
        Ball.SetActive(false);
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Stop();
        }
    }
}
