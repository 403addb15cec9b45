/*
 * Drives a multi-panel site page. Exactly one content panel is shown at a time through
 * CloseAllPanel, and at most one tab image is highlighted through CloseAllDownImages; each
 * navigation method pairs the two. Every frame, Update refreshes the localized viewer-count line,
 * the stored stream key, the buttons that need login (isLogin is set by BlenderLoginPanel) and the
 * partner-application state. A partner application takes two steps: JoinBtn marks it pending and
 * mails an acknowledgement, and a later CheckPartnershipAppeal call judges the BlenderShowAds
 * statistics, stores any approval and mails the verdict. State is shared through the PlayerPrefs
 * keys "language", "streamkey" and "blenderpartner" and through the AverageViewer, BlenderShowAds,
 * MailManager and AudioManager singletons.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlenderPage : MonoBehaviour
{
    public GameObject streamBtnImage;
    public GameObject blenderPrimeBtnImage;
    public GameObject consoleImage;
    public GameObject ConsoleBtn;
    public GameObject becomeaPartnerBtn;
    /// <summary>
    /// BlenderLoginPanel.LoginButton sets this to true, and nothing in these classes sets it back
    /// to false. Once logged in, the login-only buttons stay visible for the life of this
    /// component.
    /// </summary>
    public bool isLogin;
    public GameObject welcomePanel;
    public Text nickname;
    public GameObject loginPanel;
    public GameObject registerPanel;
    public GameObject blenderPrimePanel;
    public GameObject dashboardPanel;
    public GameObject becomeAPartnerPanel;
    public GameObject streamsPanel;
    
    public Slider adSlider;
    public Text sliderValue;
    public Text totalFollowersTxt;
    public Text totalSubsTxt;
    public Text adsRevenuesTxt;
    public Text blenderShareTxt;
    public Text expectedEarningsTxt;
    public Text subsGoalTxt;
    public Text averiageViewer;
    public GameObject applicationprocess;
    public GameObject verifiedBadge;
    public Button becomeAPartnerBtn;
    /// <summary>
    /// Marks an application as pending between JoinBtn and CheckPartnershipAppeal. While it is
    /// true, Update disables the become-a-partner button and, for a non-partner, shows the
    /// application-process notice.
    /// </summary>
    public bool tryJoinPartner;
    public Text peopleCountTxt;
    public Text streamKeyTxt;
    public Streams streams;
    /// <summary>
    /// Cached once in Start and used only by Update. JoinBtn and CheckPartnershipAppeal read
    /// PlayerPrefs on each call instead, so a language change after Start reaches the mails but not
    /// the viewer-count line.
    /// </summary>
    string language;

    /// <summary>
    /// Marks the application as pending, then mails an acknowledgement in one of ten languages. If
    /// the stored language matches none of them, no mail is sent, but the flag is still set and the
    /// click still plays.
    /// </summary>
    public void JoinBtn()
    {
        tryJoinPartner = true;
        if(PlayerPrefs.GetString("language")=="english")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","Thank you for applying to the Blender partnership program. Our support team is reviewing your account. It will give you the necessary feedback within at least 2 business days.");

        }
        else if(PlayerPrefs.GetString("language")=="chinese")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","感谢您申请-Blender-合作伙伴计划。 我们的支持团队正在审核您的帐户。 它将在至少2个工作日内为您提供必要的反馈。");
        }
        else if(PlayerPrefs.GetString("language")=="french")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","Merci d'avoir postulé au programme de partenariat -Blender-. Notre équipe d'assistance examine votre compte. Il vous donnera les commentaires nécessaires dans un délai d'au moins 2 jours ouvrables.");
        }
        else if(PlayerPrefs.GetString("language")=="german")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","Vielen Dank, dass Sie sich für das Partnerschaftsprogramm -Blender- beworben haben. Unser Support-Team überprüft Ihr Konto. Sie erhalten innerhalb von mindestens 2 Werktagen das erforderliche Feedback.");
        }
        else if(PlayerPrefs.GetString("language")=="spanish")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","Gracias por aplicar al programa de asociación -Blender-. Nuestro equipo de soporte está revisando su cuenta. Le dará los comentarios necesarios dentro de al menos 2 días hábiles.");
        }
        else if(PlayerPrefs.GetString("language")=="portuguese")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","Obrigado por se inscrever no programa de parceria -Blender-. Nossa equipe de suporte está analisando sua conta. Ele fornecerá o feedback necessário em pelo menos 2 dias úteis.");
        }
        else if(PlayerPrefs.GetString("language")=="japanese")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","-Blender-パートナーシッププログラムにご応募いただきありがとうございます。 サポートチームがお客様のアカウントを確認しています。 少なくとも2営業日以内に必要なフィードバックが提供されます。");
        }
        else if(PlayerPrefs.GetString("language")=="polish")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","Dziękujemy za zgłoszenie się do programu partnerskiego -Blender-. Nasz zespół pomocy sprawdza Twoje konto. W ciągu co najmniej 2 dni roboczych otrzymasz niezbędne informacje zwrotne.");
        }
        else if(PlayerPrefs.GetString("language")=="russian")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","Благодарим Вас за обращение в партнерскую программу -Blender. Наша служба поддержки проверяет ваш аккаунт. Он предоставит вам необходимую обратную связь в течение как минимум 2 рабочих дней.");
        }
        else if(PlayerPrefs.GetString("language")=="turkish")
        {
            MailManager.Instance.GenerateMail("Blender Noreply","-Blender- ortaklık programına başvurduğunuz için teşekkür ederiz. Destek ekibimiz hesabınızı inceliyor. Size en az 2 iş günü içinde gerekli geribildirimi verecektir.");
        }
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }

    private void Start() {
        language = PlayerPrefs.GetString("language");
    }

    /// <summary>
    /// Each opening refreshes the average-view figure and returns to the welcome panel. That switch
    /// goes through CloseAllPanel, so the click sound plays on every opening too. The nickname text
    /// is cleared while not logged in, so no earlier name is shown.
    /// </summary>
    private void OnEnable() 
    {
        AverageViewer.Instance.GetAverageViews();
        CloseAllPanel(welcomePanel);
        if(!isLogin)
        {
            nickname.text = string.Empty;
        }
        // GetInt returns 0 for a missing key, so a key is created only on the first opening and
        // then kept. The integer Random.Range excludes its upper bound, so the key falls between
        // 1000 and 9998.
        if(PlayerPrefs.GetInt("streamkey")<1)
        {
            PlayerPrefs.SetInt("streamkey",Random.Range(1000,9999));
        }
    }
    /// <summary>
    /// Nothing here is event-driven. All labels, button states and notices are recomputed every
    /// frame from the current flags, PlayerPrefs and singleton values.
    /// </summary>
    private void Update() 
    {
        // If the cached language is none of the ten handled here, peopleCountTxt is not written
        // and keeps whatever text it last had.
        if(language=="english")
        {
            peopleCountTxt.text = streams.totalViewers+" people are watching streams right now.";
        }
        else if(language=="chinese")
        {
            peopleCountTxt.text = "目前有"+streams.totalViewers+"人正在观看直播。";
        }
        else if(language=="french")
        {
            peopleCountTxt.text = streams.totalViewers+" personnes regardent des streams en ce moment.";
        }
        else if(language=="german")
        {
            peopleCountTxt.text = streams.totalViewers+" Leute schauen sich gerade Streams an.";
        }
        else if(language=="spanish")
        {
            peopleCountTxt.text = streams.totalViewers+" personas están viendo transmisiones en este momento.";
        }
        else if(language=="portuguese")
        {
            peopleCountTxt.text = streams.totalViewers+" pessoas estão assistindo transmissões no momento.";
        }
        else if(language=="japanese")
        {
            peopleCountTxt.text = "現在"+streams.totalViewers+"人がストリームを視聴しています。";
        }
        else if(language=="polish")
        {
            peopleCountTxt.text = streams.totalViewers+" osób ogląda teraz transmisje.";
        }
        else if(language=="russian")
        {
            peopleCountTxt.text = streams.totalViewers+" человек смотрят потоки прямо сейчас.";
        }
        else if(language=="turkish")
        {
            peopleCountTxt.text = streams.totalViewers+" kişi şu anda yayın izliyor.";
        }
        streamKeyTxt.text = PlayerPrefs.GetInt("streamkey").ToString();
        // Before login, the console and partner buttons are hidden. The verified badge is only
        // updated after login, so before that it keeps its last active state.
        if(!isLogin)
        {
            ConsoleBtn.SetActive(false);
            becomeaPartnerBtn.SetActive(false);
        }
        else
        {
            ConsoleBtn.SetActive(true);
            becomeaPartnerBtn.SetActive(true);
            if(BlenderShowAds.Instance.isPartner)
            {
                verifiedBadge.SetActive(true);
            }
            else
            {
                verifiedBadge.SetActive(false);
            }
        }
        // The button is disabled while an application is pending or once approval is stored. For
        // example, after approval "blenderpartner" is "approved", so it stays disabled even in a
        // later session where tryJoinPartner starts false.
        if(tryJoinPartner)
        {
            becomeAPartnerBtn.interactable =false;

        }
        else
        {
            if(PlayerPrefs.GetString("blenderpartner")=="approved")
            {
                becomeAPartnerBtn.interactable =false;
            }
            else
            {
                becomeAPartnerBtn.interactable =true;
            }
            
        }
        // This uses the interactable value set just above, so the two blocks must keep this order.
        // The notice shows only when the button is disabled and the player is not yet a partner,
        // that is, while an application awaits a verdict.
        if(becomeAPartnerBtn.interactable)
        {
            applicationprocess.SetActive(false);
        }
        else
        {
            if(!BlenderShowAds.Instance.isPartner)
            {
                applicationprocess.SetActive(true);
            }
            else
            {
                applicationprocess.SetActive(false);
            }
            
        }
        // The raw float value of the slider is printed with a fixed suffix and no rounding.
        sliderValue.text = adSlider.value+"sn";
    }
    /// <summary>
    /// Hides all three tab images, then shows the one passed in. With the default null, none is
    /// highlighted.
    /// </summary>
    public void CloseAllDownImages(GameObject _obj = null)
    {
        streamBtnImage.SetActive(false);
        blenderPrimeBtnImage.SetActive(false);
        consoleImage.SetActive(false);
        if(_obj!=null)
        {
            _obj.SetActive(true);
        }
    }
    /// <summary>
    /// No tab image is highlighted for this panel. The average-view figure is refreshed so the
    /// partner requirements show current numbers.
    /// </summary>
    public void BecomeAPartner()
    {
        CloseAllDownImages();
        CloseAllPanel(becomeAPartnerPanel);
        AverageViewer.Instance.GetAverageViews();
    }
    /// <summary>
    /// The net effect is that only streamBtnImage is highlighted: the second call hides all three
    /// images again before showing it.
    /// </summary>
    public void StreamsButton()
    {
        CloseAllDownImages();
        CloseAllPanel(streamsPanel);
        CloseAllDownImages(streamBtnImage);
    }
    public void BlenderPrimeButton()
    {
        CloseAllDownImages(blenderPrimeBtnImage);
        CloseAllPanel(blenderPrimePanel);
    }
    /// <summary>
    /// Refreshes the average-view figure every time the dashboard opens, so its statistics are
    /// current.
    /// </summary>
    public void DashboardButton()
    {
        CloseAllDownImages(consoleImage);
        CloseAllPanel(dashboardPanel);
        AverageViewer.Instance.GetAverageViews();
    }
    public void LoginButton()
    {
        CloseAllDownImages();
        CloseAllPanel(loginPanel);
    }
    public void RegisterButton()
    {
        CloseAllDownImages();
        CloseAllPanel(registerPanel);
    }
    public void WelcomeButton()
    {
        CloseAllDownImages();
        CloseAllPanel(welcomePanel);
    }
    /// <summary>
    /// Hides all seven panels first and then shows the target, so the target can be any of them.
    /// The argument must be non-null, or a NullReferenceException is thrown before the click sound
    /// plays.
    /// </summary>
    public void CloseAllPanel(GameObject _panel)
    {
        loginPanel.SetActive(false);
        registerPanel.SetActive(false);
        welcomePanel.SetActive(false);
        dashboardPanel.SetActive(false);
        blenderPrimePanel.SetActive(false);
        becomeAPartnerPanel.SetActive(false);
        streamsPanel.SetActive(false);
        _panel.SetActive(true);
        AudioManager.Instance.ComputerPlaySound(AudioManager.Instance.computerClick);
    }
    /// <summary>
    /// Does nothing unless an application is pending. The flag is cleared first, so one application
    /// yields exactly one verdict mail. All three thresholds must be met: for example, 450 viewers,
    /// 6000 followers and 99 subscribers is rejected because the subscriber count falls one short.
    /// </summary>
    public void CheckPartnershipAppeal()
    {
        if(tryJoinPartner)
        {
            tryJoinPartner = false;
            if(BlenderShowAds.Instance.averageViewer >= 400 && BlenderShowAds.Instance.totalFollowers >= 5000 && BlenderShowAds.Instance.totalSubs >= 100)
            {
                // Storing approval in PlayerPrefs keeps the become-a-partner button disabled
                // across sessions. Setting isPartner makes Update show the verified badge and hide
                // the application notice.
                PlayerPrefs.SetString("blenderpartner","approved");
                BlenderShowAds.Instance.isPartner = true;
                if(PlayerPrefs.GetString("language")=="english")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Thank you for applying to the Blender Partner Program. As a result of our review, we found that your account meets the necessary requirements and we are very happy to include you in the partner program.");
                }
                else if(PlayerPrefs.GetString("language")=="chinese")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "感谢您申请-Blender-合作伙伴计划。 经过我们的审核，我们发现您的帐户符合必要的要求，我们很高兴将您纳入合作伙伴计划。");
                }
                else if(PlayerPrefs.GetString("language")=="french")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Merci d'avoir postulé au programme -Blender- Partner. À la suite de notre examen, nous avons constaté que votre compte remplissait les conditions requises et nous sommes très heureux de vous inclure dans le programme de partenariat.");
                }
                else if(PlayerPrefs.GetString("language")=="german")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Vielen Dank, dass Sie sich für das -Blender- Partnerprogramm beworben haben. Als Ergebnis unserer Überprüfung haben wir festgestellt, dass Ihr Konto die erforderlichen Anforderungen erfüllt, und wir freuen uns sehr, Sie in das Partnerprogramm aufzunehmen.");
                }
                else if(PlayerPrefs.GetString("language")=="spanish")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Gracias por inscribirte en el programa Blender Partner. Como resultado de nuestra revisión, descubrimos que su cuenta cumple con los requisitos necesarios y nos complace incluirlo en el programa de socios.");
                }
                else if(PlayerPrefs.GetString("language")=="portuguese")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Obrigado por se inscrever no Blender Partner Program. Como resultado de nossa análise, descobrimos que sua conta atende aos requisitos necessários e estamos felizes em incluí-lo no programa de parceiros.");
                }
                else if(PlayerPrefs.GetString("language")=="japanese")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Blender Partner Programにご応募いただきありがとうございます。 審査の結果、お客様のアカウントは必要な要件を満たしていることがわかりました。パートナープログラムに参加させていただきます。");
                }
                else if(PlayerPrefs.GetString("language")=="polish")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Dziękujemy za zgłoszenie się do programu partnerskiego Blendera. W wyniku naszej oceny stwierdziliśmy, że Twoje konto spełnia niezbędne wymagania, i cieszymy się, że możemy dołączyć Cię do programu partnerskiego.");
                }
                else if(PlayerPrefs.GetString("language")=="russian")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Благодарим Вас за обращение в Партнерскую программу Blender. В результате проверки мы обнаружили, что ваша учетная запись соответствует необходимым требованиям, и мы очень рады включить вас в партнерскую программу.");
                }
                else if(PlayerPrefs.GetString("language")=="turkish")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Blender Ortak Programına başvurduğunuz için teşekkür ederiz. İncelememizin bir sonucu olarak, hesabınızın gerekli gereksinimleri karşıladığını tespit ettik ve sizi ortak programına dahil etmekten mutluluk duyuyoruz.");
                }
            }
            else
            {
                // A rejection stores nothing. With tryJoinPartner now false and no approval saved,
                // Update re-enables the button on the next frame, so the player can apply again.
                if(PlayerPrefs.GetString("language")=="english")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Thank you for applying to the Blender Partner Program. Our team has reviewed your account and found that you did not meet the requirements we created for partnership. Please apply again after meeting the necessary conditions.");
                }
                else if(PlayerPrefs.GetString("language")=="chinese")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "感谢您申请-Blender-合作伙伴计划。 我们的团队审核了您的帐户，发现您不符合我们为合作伙伴创建的要求。 符合必要条件后，请再次申请。");
                }
                else if(PlayerPrefs.GetString("language")=="french")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Merci d'avoir postulé au programme -Blender- Partner. Notre équipe a examiné votre compte et a constaté que vous ne remplissiez pas les conditions que nous avons créées pour le partenariat. Veuillez postuler à nouveau après avoir rempli les conditions nécessaires.");
                }
                else if(PlayerPrefs.GetString("language")=="german")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Vielen Dank, dass Sie sich für das -Blender- Partnerprogramm beworben haben. Unser Team hat Ihr Konto überprüft und festgestellt, dass Sie die Anforderungen, die wir für eine Partnerschaft erstellt haben, nicht erfüllt haben. Bitte bewerben Sie sich erneut, nachdem Sie die erforderlichen Bedingungen erfüllt haben.");
                }
                else if(PlayerPrefs.GetString("language")=="spanish")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Gracias por inscribirte en el programa de socios -Blender. Nuestro equipo revisó su cuenta y descubrió que no cumplía con los requisitos que creamos para la asociación. Solicite nuevamente después de cumplir con las condiciones necesarias.");
                }
                else if(PlayerPrefs.GetString("language")=="portuguese")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Obrigado por se inscrever no -Blender- Partner Program. Nossa equipe analisou sua conta e descobriu que você não atendia aos requisitos que criamos para parceria. Aplique novamente depois de atender às condições necessárias.");
                }
                else if(PlayerPrefs.GetString("language")=="japanese")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "-Blender- Partner Programにお申し込みいただきありがとうございます。 我々のチームがお客様のアカウントを確認したところ、パートナーシップのために作成した要件を満たしていないことがわかりました。 必要事項を満たした後、再度お申し込みください。");
                }
                else if(PlayerPrefs.GetString("language")=="polish")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Dziękujemy za zgłoszenie się do programu -Blender- Partner. Nasz zespół sprawdził Twoje konto i stwierdził, że nie spełniasz wymagań, które stworzyliśmy dla współpracy. Prosimy o ponowne złożenie wniosku po spełnieniu niezbędnych warunków.");
                }
                else if(PlayerPrefs.GetString("language")=="russian")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "Благодарим Вас за обращение в партнерскую программу -Blender. Наша команда проверила ваш аккаунт и обнаружила, что вы не соответствуете требованиям, которые мы создали для партнерства. Пожалуйста, подайте заявку снова после выполнения необходимых условий.");
                }
                else if(PlayerPrefs.GetString("language")=="turkish")
                {
                    MailManager.Instance.GenerateMail("Blender Inc", "-Blender- Ortak Programına başvurduğunuz için teşekkür ederiz. Ekibimiz hesabınızı inceledi ve ortaklık için oluşturduğumuz gereksinimleri karşılamadığınızı tespit etti. Lütfen gerekli koşulları yerine getirdikten sonra tekrar başvurun.");
                }
            }
        }
    }
}
