/*
 * Provides a single public click handler, GenOnClick0, whose body is empty.
 */
using UnityEngine;

public class TavermUI : MonoBehaviour
{
    public void GenOnClick0()
    {
        
    }
}
