/*
 * Picks one order for the four buttons at start. A random index chooses a four-digit number whose
 * digits, read left to right, become the order numbers of Block[0] through Block[3]. The array
 * needs at least four elements.
 */
using UnityEngine;

public class BlockStepOnOrderRandom : MonoBehaviour
{
    public BlockStepOnOrderPartner[] Block;
    private int random;
    private int setNum;
	// Use this for initialization
	void Start ()
    {
        // The int overload of Range excludes its upper bound, so this gives 1 to 24. The 24 cases
        // list each ordering of the digits 1 to 4 exactly once.
        random = UnityEngine.Random.Range(1, 25);

        switch(random)
        {
            case 1:
                setNum = 1234;
                break;

            case 2:
                setNum = 1243;
                break;

            case 3:
                setNum = 1324;
                break;

            case 4:
                setNum = 1423;
                break;

            case 5:
                setNum = 1432;
                break;

            case 6:
                setNum = 1342;
                break;

            case 7:
                setNum = 2134;
                break;

            case 8:
                setNum = 2143;
                break;

            case 9:
                setNum = 2314;
                break;

            case 10:
                setNum = 2413;
                break;

            case 11:
                setNum = 2341;
                break;

            case 12:
                setNum = 2431;
                break;

            case 13:
                setNum = 3124;
                break;

            case 14:
                setNum = 3142;
                break;

            case 15:
                setNum = 3214;
                break;

            case 16:
                setNum = 3412;
                break;

            case 17:
                setNum = 3241;
                break;

            case 18:
                setNum = 3421;
                break;

            case 19:
                setNum = 4321;
                break;

            case 20:
                setNum = 4231;
                break;

            case 21:
                setNum = 4312;
                break;

            case 22:
                setNum = 4213;
                break;

            case 23:
                setNum = 4123;
                break;

            case 24:
                setNum = 4132;
                break;
        }

        // Integer division peels off the digits. Example: 3142 gives 3142/1000 = 3, 3142/100 % 10
        // = 1, 3142/10 % 10 = 4 and 3142 % 10 = 2.
        Block[0].m_OrderOfNumber = setNum / 1000;
        Block[1].m_OrderOfNumber = setNum / 100 % 10;
        Block[2].m_OrderOfNumber = setNum / 10 % 10;
        Block[3].m_OrderOfNumber = setNum % 10;
    }
	
}
