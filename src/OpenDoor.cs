/*
 * Moves the door once Open is set, as KeyBlockManager does along with soundON. While Open,
 * m_DoorType picks the motion each frame, and a set soundON plays that type's sound once before
 * being cleared. Slide parts both halves in world x, Domino tips the blocks in turn, MoveUp and
 * MoveDown shift this object toward DoorMoveValue.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour {
	public bool Open;
	public GameObject Left_Door;
	public GameObject Right_Door;
	public Transform[] DominoBlocks;
	public float DoorMoveValue;

	private int changeRotValue;
	private int DominoBlockIndex;

	public enum DoorType{
		Slide,
		Domino,
		MoveUp,
		MoveDown
	}

	//사운드 담당
	public SoundManager sound; 
	public bool soundON = false;

	public DoorType m_DoorType;

	void Start () {
		changeRotValue = 0;
		DominoBlockIndex = 0;
	}
	
	void Update () {
		if(Open){
			
			if(m_DoorType == DoorType.Slide){
				if(soundON){
					sound.Door_SlideSound(); //사운드 재생
					soundON = false;
				}
				// The halves step 0.03 a frame toward world x -0.45 and 0.45 and can pass those
				// marks by up to one step.
				if(Right_Door.transform.position.x > -0.45){
					Right_Door.transform.position -= new Vector3(0.03f, 0, 0);	
				}
				if(Left_Door.transform.position.x < 0.45){
					Left_Door.transform.position += new Vector3(0.03f, 0, 0);	
				}
			}
			if(m_DoorType == DoorType.Domino){
				if(soundON){
					sound.Door_DominoSound(); //사운드 재생
					soundON = false;
				}
				// Each block turns 18 × 5 = 90 degrees; the frame reaching 18 only resets the
				// count, so a block takes 19 frames, and an index past the last block stops the
				// motion.
				if(changeRotValue < 18 && DominoBlockIndex < DominoBlocks.Length){
					DominoBlocks[DominoBlockIndex].transform.Rotate(Vector3.left*5);
					changeRotValue += 1;
				}else if(changeRotValue >= 18){
					changeRotValue = 0;
					DominoBlockIndex += 1;
				}
			}
			if(m_DoorType == DoorType.MoveDown){
				if(soundON){
					sound.Wall_WallSlideSound(); //사운드 재생
					soundON = false;
				}
				if(transform.position.y > DoorMoveValue){
					transform.position -= new Vector3(0, 0.1f, 0);
				}
			}
			if(m_DoorType == DoorType.MoveUp){
				if(soundON){
					sound.Wall_WallUpSound(); //사운드 재생
					soundON = false;
				}
				if(transform.position.y < DoorMoveValue){
					transform.position += new Vector3(0, 0.1f, 0);
				}
			}
		}
	}
	
}
