using UnityEngine;
using UnityEngine.UI;

public class GambleCard : BaseCard 
{
    // Use this for initialization
    protected new void Start () 
    {
        base.Start();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void ReleaseCard ()
    {
        // Destroys the whole card object. It is reached from GambleCardHolder's ReleaseCard
        // animation event.
        Destroy(gameObject);
    }

    public void Show ()
    {
        animator.SetTrigger("Rotate");
    }

    public void MoveToBack ()
    {
        animator.SetTrigger("GoBack");
    }

    public void Exit ()
    {
        animator.SetTrigger("Exit");
    }
}
