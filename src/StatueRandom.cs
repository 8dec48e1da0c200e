/*
 * Runs in Awake, before any StatueButton.Start. Picks one of 24 four-digit codes and gives each of
 * the four buttons one digit minus one as its direction index. The 24 codes are the 24 orderings
 * of the digits 1 to 4. The four buttons therefore always get four different indices from 0 to 3,
 * which StatueButton casts to UP, Dwon, Left and Right.
 */
using UnityEngine;

public class StatueRandom : MonoBehaviour
{
    public StatueButton[] Button;
    int setNum;

    void Awake ()
    {
        // The int overload excludes the maximum, so ran is 1 to 24 and every value has a case.
        int ran = Random.Range(01, 25);

        // Example: ran 9 gives 2314, and 2314/1000=2, 2314/100%10=3, 2314/10%10=1, 2314%10=4;
        // minus one each gives 1, 2, 0 and 3. Button needs at least four entries.
        Button[0].int_direction = (ButtonRandom(ran)/1000)-1;
        Button[1].int_direction = (ButtonRandom(ran)/100%10)-1;
        Button[2].int_direction = (ButtonRandom(ran)/10%10)-1;
        Button[3].int_direction = (ButtonRandom(ran)%10)-1;
    }

    int ButtonRandom(int ran)
    {
        switch(ran)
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
        return setNum;
    }
}
