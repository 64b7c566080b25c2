/*
 * Repeatedly restarts or stops the attached TweenPosition at random intervals.
 */
using UnityEngine;

public class annasakupuru : MonoBehaviour {
    TweenPosition twpObj;

    public float fIntervalQ = 0.8f;
    void Awake()
    {
        twpObj = gameObject.GetComponent<TweenPosition>();
    }
    void Start()
    {
        annasakuDownEffect();
    }

   public void annasakuDownEffect()
    {
        float fValue= UnityEngine.Random.Range(0.5f, 1.0f);


        // With fValue between 0.5 and 1.0 and the default 0.8, about 40% of calls restart the
        // tween and the rest disable it.
        if (fIntervalQ< fValue)
        {
           
            twpObj.enabled = false;
            twpObj.ResetToBeginning();
            twpObj.enabled = true;

            Invoke("annasakuDownEffect", fValue);
        }
        else
        {
         
            twpObj.enabled = false;
            Invoke("annasakuDownEffect", fValue);
        }

    }
}
