using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lazy singleton that falls back to searching the scene when Instance has not been assigned.
/// </summary>
public class Finder : MonoBehaviour {

private static Finder Instance; //이건 하나만 만들어지면 되기 때문에 들어옴 
void Awake() //값따위 설정은 start보다 빠른 awake에서 하는게 구조적으로 좋다네  
    {
        // GameObject is not a component type, so the objects are taken from their transforms.
        Transform[] children = transform.GetComponentsInChildren<Transform>();
        obj = new GameObject[children.Length];
        for (int i = 0; i < children.Length; i++)
        {
            obj[i] = children[i].gameObject;
        }
    }

static int ChoiceRoding; 

public static Finder instacne
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<Finder>();
            }
            return Instance;
        }
    }

    

public GameObject[] obj;
    public void NextScene()
    {
        
    }

}
