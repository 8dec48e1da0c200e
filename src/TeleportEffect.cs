/*
 * Pulses this sprite's alpha once the source chosen by m_PortalType signals: FallBackTime, the
 * ImmediatelyTeleport flag, or StatueManager. The pulse then never stops, since isPortalShow is
 * not cleared.
 */
using UnityEngine;

public class TeleportEffect : MonoBehaviour {
	private SpriteRenderer m_SpriteRenderer;

	public FallBackTime OpenPortal;

	public bool ImmediatelyTeleport = false;

	public StatueManager StatuePortal;

	private int effectState;

	public enum PortalType{
		Fallbacktime,
		ImmediatelyTeleport,
		StatuePortal,
		none
	}

	public PortalType m_PortalType;
	private bool isPortalShow;


	void Start () {
		m_SpriteRenderer = GetComponent<SpriteRenderer>();
		effectState = 1;

		isPortalShow = false;
	}
	
	void Update () {

		if(m_PortalType == PortalType.Fallbacktime){
			if(OpenPortal.FallbacktimeTeleport){
				isPortalShow = true;
			}
		}

		if(m_PortalType == PortalType.ImmediatelyTeleport){
			if(ImmediatelyTeleport){
				isPortalShow = true;
			}
		}
		if(m_PortalType == PortalType.StatuePortal){
			if(StatuePortal.OpenPortal){
				isPortalShow = true;
			}
		}

		if(isPortalShow){
			// Alpha climbs 0.005 a frame to 0.9 and falls back to 0.5, so each swing takes about
			// 80 frames.
			if(effectState == 1){
				m_SpriteRenderer.color += new Color(0, 0, 0, 0.005f);

				if(m_SpriteRenderer.color.a >= 0.9f){
					effectState = 2;
				}
			}
			
			if(effectState == 2){
				m_SpriteRenderer.color -= new Color(0, 0, 0, 0.005f);
				
				if(m_SpriteRenderer.color.a <= 0.5f){
					effectState = 1;
				}
			}
		}

	}
	
}
