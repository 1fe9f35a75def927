using UnityEngine;

public class MenuSingleton : MonoBehaviour 
{
    public void StartGame ()
    {
    }
}
