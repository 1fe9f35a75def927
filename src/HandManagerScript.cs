using UnityEngine;

public class HandManagerScript : MonoBehaviour 
{
    public enum States
    {
        Discard,
        Draw,
    }

    public States state = States.Discard;
}
