/*
 * Shows the character's spoken complaints and a persistent status banner, both driven by the stats
 * in playerStats. Each frame, Update adds elapsed time to _counter. Once it reaches 120 seconds,
 * Update walks a fixed priority list of needs, passes the first one that applies to Generate as a
 * localized line, and resets the counter. In the same frame it separately rebuilds the status
 * banner from a similar priority list. Generate opens the bubble through the animator and
 * schedules CloseCharacterInfo three seconds later. A new call cancels that pending close first,
 * so the latest bubble always gets its full display time.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every reference field below must be assigned on the component. Update and Generate dereference
/// them without checks from the first frame.
/// </summary>
public class CharacterInfo : MonoBehaviour
{
    /// <summary>
    /// This is the banner container. Update turns it on while any status condition holds and off in
    /// the final else branch, so its active state is recalculated every frame.
    /// </summary>
    public GameObject statusObj;
    /// <summary>
    /// characterInfoTxt is written only by Generate and holds the last spoken line. statusTxt is
    /// overwritten every frame while a status condition holds and cleared when none does.
    /// </summary>
    public Text characterInfoTxt, statusTxt;
    /// <summary>
    /// The animator's controller must define a bool parameter named "infoOn". Generate sets it true
    /// and CloseCharacterInfo sets it false.
    /// </summary>
    public Animator myAnim;
    /// <summary>
    /// Its health, energy, hunger, hygiene, heat and toilet values are read every frame. Lower
    /// values of the first four trigger messages, while heat triggers at either end and toilet
    /// triggers when high.
    /// </summary>
    public PlayerStats playerStats;
    /// <summary>
    /// Holds the seconds accumulated toward the next bubble check. Because the field is public, a
    /// value set on the component acts as a head start: 115 makes the first check happen after
    /// about 5 seconds of play instead of 120.
    /// </summary>
    public float _counter;
    /// <summary>
    /// This static reference lets other scripts reach this component, for example to call Generate,
    /// without holding their own reference.
    /// </summary>
    public static CharacterInfo Instance;

    void Awake()
    {
        // Each Awake overwrites the static reference, so with several instances in a scene the one
        // that wakes last is the one other code talks to.
        Instance = this;
    }


    /// <summary>
    /// The bubble timer block and the status banner block run one after the other and do not affect
    /// each other. The banner therefore refreshes every frame, while bubbles appear at most once
    /// per roughly 120 seconds.
    /// </summary>
    private void Update()
    {
        // The check uses >= rather than ==, so a large frame time that carries the counter past
        // 120 still triggers it.
        if (_counter >= 120f)
        {
            // This if/else-if chain runs in priority order, and only the first matching need
            // speaks. With health 50, energy 5 and hunger 3, only the tiredness line is shown.
            // Hunger would speak on a later 120-second check only once energy rose above 10.
            if (playerStats.health <= 20f)
            {
                // The stored "language" string is compared against lowercase language names. If it
                // matches none of them, no bubble is shown, but the counter is still reset below,
                // so the next chance comes 120 seconds later.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    Generate("I need medicine. I feel dizzy");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    Generate("我需要药。 我感觉头昏眼花");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    Generate("J'ai besoin de médicaments. Je me sens étourdi");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    Generate("Ich brauche Medizin. Mir ist schwindlig");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    Generate("Necesito la medicina. Me siento mareado");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    Generate("Eu preciso de remédio Estou tonto");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    Generate("薬が必要です。 眩暈がする");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    Generate("Potrzebuję lekarstw. kręci mi się w głowie");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    Generate("Мне нужно лекарство у меня кружится голова");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    Generate("İlaca ihtiyacım var. Başım dönüyor");
                }
            }
            else if (playerStats.energy <= 10f)
            {
                // This branch is reached only when health is above 20, so a tiredness line never
                // replaces a low-health line.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    Generate("I am so tired. I need to rest");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    Generate("我很累。 我需要休息");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    Generate("Je suis si fatigué. j'ai besoin de me reposer");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    Generate("Ich bin so müde. ich muss mich ausruhen");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    Generate("Estoy tan cansado. necesito descansar");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    Generate("Eu estou tão cansado. eu preciso descansar");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    Generate("私は疲れている。 私は休息する必要があります");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    Generate("Jestem taki zmęczony. muszę odpocząć");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    Generate("Я так устал. мне нужен отдых");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    Generate("Çok yorgunum. dinlenmem gerek");
                }
            }
            else if (playerStats.hunger <= 10f)
            {
                // The spoken hunger line fires at 10 or below. The status banner below uses a
                // looser limit of 25, so between 10 and 25 the banner asks for food but the
                // character stays silent about it.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    Generate("I am very hungry, I have to eat");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    Generate("我很饿，我必须吃饭");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    Generate("J'ai très faim, je dois manger");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    Generate("Ich bin sehr hungrig, ich muss essen");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    Generate("Tengo mucha hambre, tengo que comer");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    Generate("Estou com muita fome, tenho que comer");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    Generate("私はとてもお腹がすいています、食べなければなりません");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    Generate("Jestem bardzo głodny, muszę jeść");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    Generate("Я очень голоден, я должен есть");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    Generate("Çok açım, yemek zorundayım");
                }
            }
            else if (playerStats.hygiene <= 10f)
            {
                // Hygiene works the same way as hunger: the bubble needs 10 or below, while the
                // banner already reacts at 25.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    Generate("I feel so dirty. I have to take a shower");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    Generate("我好脏 我需要冲凉");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    Generate("Je me sens tellement sale. Je dois prendre une douche");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    Generate("Ich fühle mich so schmutzig. ich muss duschen");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    Generate("Me siento tan sucia tengo que bañarme");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    Generate("Eu me sinto tão sujo. eu tenho que tomar banho");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    Generate("とても汚い。 シャワーを浴びる");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    Generate("Czuję się taki brudny. Muszę wziąć prysznic");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    Generate("Я чувствую себя таким грязным. я должен принять душ");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    Generate("Çok kirli hissediyorum. Duş almalıyım");
                }
            }
            else if (playerStats.heat <= 22f)
            {
                // Cold is reported at heat 22 or below. Together with the next branch, heat values
                // strictly between 22 and 27 produce no temperature line.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    Generate("This place is very cold. I'm cold");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    Generate("这个地方很冷。 我很冷");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    Generate("Cet endroit est très froid. j'ai froid");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    Generate("Dieser Ort ist sehr kalt. es ist mir kalt");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    Generate("Este lugar es muy frio. Tengo frío");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    Generate("Este lugar é muito frio. Estou com frio");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    Generate("この場所はとても寒いです。 寒いです");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    Generate("To miejsce jest bardzo zimne. zimno mi");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    Generate("В этом месте очень холодно. Я замерз");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    Generate("Burası çok soğuk. üşüdüm");
                }
            }
            else if (playerStats.heat >= 27f)
            {
                // This branch is reached only when heat is above 22, because the cold branch is
                // checked first. A heat of exactly 27 lands here.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    Generate("I sweated. This place is so hot");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    Generate("我出汗了 这个地方好热");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    Generate("J'ai transpiré. Cet endroit est tellement chaud");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    Generate("Ich habe geschwitzt. Dieser Ort ist so heiß");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    Generate("Yo sudé. Este lugar es tan caluroso");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    Generate("Eu suei. Este lugar é tão quente");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    Generate("汗をかいた。 この場所はとても暑い");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    Generate("Pociłem się To miejsce jest takie gorące");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    Generate("Я потел Это место так жарко");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    Generate("Terledim. Burası çok sıcak");
                }
            }
            else if (playerStats.toilet >= 75f)
            {
                // Unlike the other needs, toilet triggers on a high value. It is the lowest
                // priority, so it speaks only when every other need is within its limits.
                if (PlayerPrefs.GetString("language") == "english")
                {
                    Generate("I should do my toilet urgently");
                }
                else if (PlayerPrefs.GetString("language") == "chinese")
                {
                    Generate("我应该紧急洗手");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    Generate("Je devrais faire mes toilettes de toute urgence");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    Generate("Ich sollte dringend meine Toilette machen");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    Generate("Debo ir al baño con urgencia");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    Generate("Eu deveria fazer meu banheiro urgentemente");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    Generate("私はトイレを緊急にすべきです");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    Generate("Muszę pilnie zrobić toaletę");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    Generate("Я должен срочно помыться");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    Generate("Acilen tuvaletimi yapmam lazım");
                }
            }
            // The reset happens whether or not any branch produced a line, so a check that finds
            // nothing to say still starts a fresh 120-second wait.
            _counter = 0f;
        }
        else
        {
            // On the frame that performs the check, no time is added. The counter restarts from
            // exactly 0 rather than from any overshoot past 120.
            _counter += Time.deltaTime;
        }


        // The banner chain uses the same priority order as the bubble chain, and only the
        // highest-priority condition's text is shown.
        if (playerStats.health <= 20f)
        {

            // The banner is activated before the language is matched. With an unrecognized
            // language value it stays visible with whatever text statusTxt already held.
            statusObj.SetActive(true);
            // These texts are reassigned every frame the condition holds, so a change of the
            // stored language shows up on the next frame.
            if (PlayerPrefs.GetString("language") == "english")
            {
                statusTxt.text = "Your health is at a critical level";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                statusTxt.text = "您的健康处于关键水平";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                statusTxt.text = "Votre santé est à un niveau critique";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                statusTxt.text = "Ihre Gesundheit ist auf einem kritischen Niveau";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                statusTxt.text = "Tu salud está en un nivel crítico";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                statusTxt.text = "Sua saúde está em um nível crítico";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                statusTxt.text = "あなたの健康は危機的なレベルにあります";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                statusTxt.text = "Twoje zdrowie jest na krytycznym poziomie";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                statusTxt.text = "Ваше здоровье на критическом уровне";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                statusTxt.text = "Sağlığınız kritik düzeyde";
            }
        }
        else if (playerStats.energy <= 10f)
        {

            // This branch is reached only when health is above 20, with the same energy limit of
            // 10 as the spoken line.
            statusObj.SetActive(true);
            if (PlayerPrefs.GetString("language") == "english")
            {
                statusTxt.text = "You should sleep";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                statusTxt.text = "你应该睡觉";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                statusTxt.text = "Tu devrais dormir";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                statusTxt.text = "Du solltest schlafen";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                statusTxt.text = "Deberías dormir";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                statusTxt.text = "Você deveria dormir";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                statusTxt.text = "寝るべきだ";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                statusTxt.text = "Powinieneś spać";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                statusTxt.text = "Тебе стоит поспать";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                statusTxt.text = "Uyumalısın";
            }
        }
        else if (playerStats.hunger <= 25f)
        {

            // The limit here is 25, not 10. With hunger at 20 and all else fine, the banner says
            // to eat while the 120-second check may find nothing to say.
            statusObj.SetActive(true);
            if (PlayerPrefs.GetString("language") == "english")
            {
                statusTxt.text = "You should eat food";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                statusTxt.text = "你应该吃食物";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                statusTxt.text = "Tu devrais manger de la nourriture";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                statusTxt.text = "Du solltest essen";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                statusTxt.text = "Deberías comer comida";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                statusTxt.text = "Você deveria comer comida";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                statusTxt.text = "あなたは食べ物を食べるべきです";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                statusTxt.text = "Powinieneś jeść";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                statusTxt.text = "Вы должны есть пищу";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                statusTxt.text = "Yemek yemelisin";
            }
        }
        else if (playerStats.hygiene <= 25f)
        {
            // This branch is reached only when hunger is above 25. Like hunger, it uses a limit of
            // 25 versus 10 for the spoken line.
            statusObj.SetActive(true);
            if (PlayerPrefs.GetString("language") == "english")
            {
                statusTxt.text = "You should take a shower";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                statusTxt.text = "你先洗个澡";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                statusTxt.text = "Tu devrais prendre une douche";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                statusTxt.text = "Du solltest duschen";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                statusTxt.text = "Deberías tomar una ducha";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                statusTxt.text = "Você deveria tomar banho";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                statusTxt.text = "あなたはシャワーを浴びるべきです";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                statusTxt.text = "Powinnaś wziąć prysznic";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                statusTxt.text = "Вы должны принять душ";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                statusTxt.text = "Duş almalısın";
            }
        }
        else if (playerStats.heat <= 22f)
        {
            // The temperature limits match the bubble chain exactly: 22 or below is cold.
            statusObj.SetActive(true);
            if (PlayerPrefs.GetString("language") == "english")
            {
                statusTxt.text = "You're cold";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                statusTxt.text = "你很冷";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                statusTxt.text = "Tu as froid";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                statusTxt.text = "Du bist kalt";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                statusTxt.text = "Estas frio";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                statusTxt.text = "Você é frio";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                statusTxt.text = "あなたは寒いです";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                statusTxt.text = "Jesteś zimny";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                statusTxt.text = "Тебе холодно";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                statusTxt.text = "Üşüyorsun";
            }
        }
        else if (playerStats.heat >= 27f)
        {
            // Heat of 27 or more shows the sweating text. Values strictly between 22 and 27 fall
            // through to the toilet check.
            statusObj.SetActive(true);
            if (PlayerPrefs.GetString("language") == "english")
            {
                statusTxt.text = "You're sweating";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                statusTxt.text = "你出汗了";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                statusTxt.text = "Vous transpirez";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                statusTxt.text = "Du schwitzt";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                statusTxt.text = "Estas sudando";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                statusTxt.text = "Você está suando";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                statusTxt.text = "あなたは発汗しています";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                statusTxt.text = "Pocisz się";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                statusTxt.text = "Ты потеешь";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                statusTxt.text = "Terliyorsun";
            }
        }
        else if (playerStats.toilet >= 75f)
        {
            // The toilet limit of 75 matches the spoken line and is checked last.
            statusObj.SetActive(true);
            if (PlayerPrefs.GetString("language") == "english")
            {
                statusTxt.text = "You should do your toilet";
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                statusTxt.text = "你应该去洗手间";
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                statusTxt.text = "Tu devrais faire ta toilette";
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                statusTxt.text = "Du solltest deine Toilette machen";
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                statusTxt.text = "Deberías ir al baño";
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                statusTxt.text = "Você deveria fazer o seu banheiro";
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                statusTxt.text = "あなたはトイレをする必要があります";
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                statusTxt.text = "Powinieneś zrobić toaletę";
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                statusTxt.text = "Вы должны сделать свой туалет";
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                statusTxt.text = "Tuvaletini yapmalısın";
            }
        }
        else
        {
            // The text is cleared as well as the banner hidden. That way, the next time the banner
            // is activated under an unrecognized language, it shows empty text rather than an old
            // message.
            statusTxt.text = string.Empty;
            statusObj.SetActive(false);
        }
    }


    /// <summary>
    /// Shows a line in the speech bubble and hides it three seconds after the most recent call.
    /// Since it is public, other scripts can call it through Instance, sharing the same timer. A
    /// call at t=0 and another at t=2 close the bubble at t=5, not t=3.
    /// </summary>
    public void Generate(string txt)
    {
        // Without this cancel, the close scheduled by an earlier call would still fire and hide
        // the new line early. The method name string must match CloseCharacterInfo exactly,
        // because Invoke and CancelInvoke look it up by name.
        CancelInvoke("CloseCharacterInfo");
        characterInfoTxt.text = txt;
        // Showing and hiding are done only through the animator bool, so the visual transition
        // lives in the animator controller.
        myAnim.SetBool("infoOn", true);
        // A sound is played through the AudioManager singleton on every call, including calls that
        // replace a bubble that is still visible.
        AudioManager.Instance.PlaySound(AudioManager.Instance.bambooHit, 0.3f, 0f);
        // The three seconds are counted in scaled time, as Invoke does.
        Invoke("CloseCharacterInfo", 3f);
    }
    /// <summary>
    /// This method is called only by name through Invoke. Renaming it without updating the two
    /// strings above would leave the bubble open forever.
    /// </summary>
    void CloseCharacterInfo()
    {
        myAnim.SetBool("infoOn", false);
    }
}
