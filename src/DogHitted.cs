/*
 * Detects newspaper hits through a trigger on a child of the DogBehaviour object, stops the dog
 * and reports achievement progress.
 */
using UnityEngine;

public class DogHitted : MonoBehaviour
{
    private bool isHitted = false;
    private DogBehaviour db;
    public AudioClip[] clips;

	void OnEnable()
	{
		db = gameObject.transform.parent.gameObject.GetComponent<DogBehaviour>();
	}

    void OnTriggerEnter(Collider other)
    {
        // isHitted ignores further hits until ResetIsHitted runs 3 s later.
        if(other.gameObject.name.StartsWith("newspaper") && !isHitted)
        {
            // A random clip plays only while the dog is chasing.
            if (db.getIsChasing())
            {
                audio.PlayOneShot(clips[UnityEngine.Random.Range(0, clips.Length)]);
            }
            isHitted = true;
            db.StopRunningWhenHitted();
            AchievementUnlock.achievementUnlock.SetProgress(37);
            AchievementUnlock.achievementUnlock.SetProgress(38);
            AchievementUnlock.achievementUnlock.SetProgress(39);
            AchievementUnlock.achievementUnlock.SetProgress(40);
            AchievementUnlock.achievementUnlock.SetProgress(41);
            
            Invoke("ResetIsHitted", 3.0f);
        }
    }

    private void ResetIsHitted()
    {
        isHitted = false;
    }
}
