using UnityEngine;

// top-level class for a general in app purchase provider
public abstract class IAPProvider : MonoBehaviour
{
    // initialisation
    void Start()
    {

    }

    // initialise provider with given list of IAPs
    public virtual void Init(MultiPlatformIAP[] IAPs, bool pTestMode)
    {
    }

    // make a purchase
    public abstract void Buy(string pID);

    // restore purchases
    public abstract void Restore();

    // update
    void Update()
    {
    }
}
