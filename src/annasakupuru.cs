using UnityEngine;

public class annasakupuru : MonoBehaviour {
    TweenPosition twaObj;

    public float fIntervalQ = 0.8f;
    void Awake()
    {
        twaObj = gameObject.GetComponent<TweenPosition>();
    }
    void Start()
    {
        annasakuDownEffect();
    }

   public void annasakuDownEffect()
    {
        float fValue= UnityEngine.Random.Range(0.5f, 1.0f);


        if (fIntervalQ< fValue)
        {
           
            twaObj.enabled = false;
            twaObj.ResetToBeginning();
            twaObj.enabled = true;

            Invoke("annasakuDownEffect", fValue);
        }
        else
        {
         
            twaObj.enabled = false;
            Invoke("annasakuDownEffect", fValue);
        }

    }
}
