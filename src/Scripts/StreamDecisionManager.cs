/*
 * While the stream runs and no decision panel is showing, counts seconds up to a random target. It
 * then shows a random DecisionCard and draws the next target.
 */
using UnityEngine;

public class StreamDecisionManager : MonoBehaviour
{
    public GameObject decisionPanelObj;
    public DecisionCard[] allCards;
    public Ops ops;
    public float decisionTimer;
    public float targetDecisionTimer;

    void Start()
    {
        // Integer Random.Range excludes the top, so the target is a whole 60 to 119 seconds.
        targetDecisionTimer = Random.Range(60, 120);
    }

    void Update()
    {
        if (ops.streamisStart && !decisionPanelObj.activeInHierarchy)
        {
            decisionTimer += Time.deltaTime;
            if (decisionTimer >= targetDecisionTimer)
            {
                decisionTimer = 0;
                targetDecisionTimer = Random.Range(60, 120);

                DecisionPanel decisionPanel = decisionPanelObj.GetComponent<DecisionPanel>();
                decisionPanel.myCard = allCards[Random.Range(0, allCards.Length)];
                decisionPanelObj.SetActive(true);
                decisionPanel.ShowCard();
            }
        }
    }
}
