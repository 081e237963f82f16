/*
 * Each frame, and in edit mode too, copies each entry's gradient into the color-over-lifetime
 * module of every particle system listed in that entry.
 */
using UnityEngine;

[ExecuteInEditMode]
public class particleColorChanger : MonoBehaviour
{
    [System.Serializable]
    public class colorChange
    {
        public string Name;
        public ParticleSystem[] colored_ParticleSystem;
        public Gradient customer_Gradient;
    }

    
    public colorChange[] colorChangeList;


   
    void Update()
    {
            for (int i = 0; i < colorChangeList.Length; i++)
            {

                for (int x = 0; x < colorChangeList[i].colored_ParticleSystem.Length; x++)
                {

                    ParticleSystem.ColorOverLifetimeModule colorModule;
                    colorModule = colorChangeList[i].colored_ParticleSystem[x].colorOverLifetime;
                    // The module is a handle to its particle system, so setting color on this
                    // local copy changes the system itself.
                    colorModule.color = colorChangeList[i].customer_Gradient;


                }

            }
        
    }
}
