using UnityEngine;

/// <summary>
/// Both Unity callbacks have empty bodies, so this component does nothing.
/// </summary>
public class SquishyLoop : MonoBehaviour
{
   private void Start()
   {
        
   }

    // Update is called once per frame
    void Update()
    {
        
    }
}
