/*
 * Extends SCSound with static, event-named shortcuts, each playing one fixed clip key through the
 * shared IWSound.Single instance. OnInitScript sets the instance's pause flag from the saved sound
 * setting and sets the inherited defaultPath to "Sound/". Many events reuse a clip key, so editing
 * one method's key leaves the other methods that use the same key unchanged. Unlike OnInitScript,
 * the shortcuts do not check Single for null.
 */
using System;
using UnityEngine;

public class IWSound : SCSound
{
    public static void OnInitScript()
    {
        // The null check covers only the pause sync; defaultPath is assigned even when no instance
        // exists yet.
        if (IWSound.Single != null)
        {
            // pause is the inverse of GameIsSound, the same rule IWPanelSetting's sound toggle
            // applies, so a saved "sound off" starts muted.
            IWSound.Single.pause = !IWGameConfig.Singleton.GameIsSound;
        }
        defaultPath = "Sound/";
    }

    /// <summary>
    /// This overload passes g to Play. The parameterless sheji_mifen further down plays the same
    /// key, Ma_45, without a GameObject.
    /// </summary>
    public static void sheji_mifen(GameObject g)
    {
        IWSound.Single.Play("Ma_45", g);
    }

    public static void main_kaishi()
    {
        IWSound.Single.Play("Ma_01");
    }

    public static void main_jiazhang_tanchu()
    {
        IWSound.Single.Play("Ma_02");
    }

    public static void book_fanye()
    {
        IWSound.Single.Play("Ma_03");
    }

    public static void book_fanhui()
    {
        IWSound.Single.Play("Ma_04");
    }

    // 一
    public static void one_zhiwu_dianji()
    {
        // Ma_05 is shared with eight_zhiwu.
        IWSound.Single.Play("Ma_05");
    }

    public static void one_tanlang_dianji()
    {
        // Ma_06 is the most reused key. It is also played by three_zhuazi, three_zhuiba,
        // four_tanlang, seven_tanlang1, seven_tanlang2, ten_tanlang, fourteen_baitanlang,
        // fourteen_hetanlang and fifteen_tanlang.
        IWSound.Single.Play("Ma_06");
    }

    // 二
    public static void two_tanlang_qidao()
    {
        IWSound.Single.Play("Ma_07");
    }

    public static void two_tanlang_chihudie()
    {
        // Ma_08 is shared with five_tanlang_chi.
        IWSound.Single.Play("Ma_08");
    }

    // 三
    public static void three_zhuazi()
    {
        IWSound.Single.Play("Ma_06");
    }

    public static void three_chiban()
    {
        // Ma_10 is also used by eleven_tanlang_you, thirteen_xiaotanlang and fourteen_lvtanlang.
        IWSound.Single.Play("Ma_10");
    }

    public static void three_jiao()
    {
        IWSound.Single.Play("Ma_11");
    }

    public static void three_zhuiba()
    {
        IWSound.Single.Play("Ma_06");
    }

    // 四
    public static void four_tanlang()
    {
        IWSound.Single.Play("Ma_06");
    }

    public static void four_mazha()
    {
        IWSound.Single.Play("Ma_14");
    }

    // 五
    public static void five_tanlang_chi()
    {
        IWSound.Single.Play("Ma_08");
    }

    // 六
    public static void six_tanlang()
    {
        IWSound.Single.Play("Ma_16");
    }

    public static void six_eyu()
    {
        IWSound.Single.Play("Ma_17");
    }

    // 七
    public static void seven_tanlang1()
    {
        IWSound.Single.Play("Ma_06");
    }

    public static void seven_tanlang2()
    {
        // Both seven_tanlang methods play Ma_06, so they sound identical.
        IWSound.Single.Play("Ma_06");
    }

    // 八
    public static void eight_zhiwu()
    {
        IWSound.Single.Play("Ma_05");
    }

    public static void eight_xin()
    {
        IWSound.Single.Play("Ma_21");
    }

    // 九
    public static void nine_tanlang()
    {
        IWSound.Single.Play("Ma_22");
    }

    public static void nine_paopao()
    {
        // Plays Ma_112, the same key as zhuomican_tanlang_chumo, so both events produce the same
        // sound.
        IWSound.Single.Play("Ma_112");
    }

    public static void nine_luanqiao()
    {
        IWSound.Single.Play("Ma_24");
    }

    // 十
    public static void ten_luanqiao()
    {
        IWSound.Single.Play("Ma_25");
    }

    public static void ten_tanlang()
    {
        IWSound.Single.Play("Ma_06");
    }

    // 十一
    public static void eleven_tanlang_zuo()
    {
        IWSound.Single.Play("Ma_27");
    }

    public static void eleven_tanlang_you()
    {
        IWSound.Single.Play("Ma_10");
    }

    // 十三
    public static void thirteen_xiyi()
    {
        IWSound.Single.Play("Ma_39");
    }

    public static void thirteen_niao()
    {
        IWSound.Single.Play("Ma_31");
    }

    public static void thirteen_xiaotanlang()
    {
        IWSound.Single.Play("Ma_10");
    }

    // 十四
    public static void fourteen_baitanlang()
    {
        IWSound.Single.Play("Ma_06");
    }

    public static void fourteen_lvtanlang()
    {
        IWSound.Single.Play("Ma_10");
    }

    public static void fourteen_hetanlang()
    {
        IWSound.Single.Play("Ma_06");
    }

    // 十五
    public static void fifteen_tanlang()
    {
        IWSound.Single.Play("Ma_06");
    }

    // 拼图
    public static void pingtu_pingtukuai_jinru()
    {
        IWSound.Single.Play("Ma_37");
    }

    public static void pingtu_pingtukuai_chumo()
    {
        IWSound.Single.Play("Ma_38");
    }

    public static void pingtu_pingtukuai_songkaichumo()
    {
        // Unlike every other shortcut, this one names no clip; what plays depends on SCSound's
        // parameterless Play.
        IWSound.Single.Play();
    }

    public static void pingtu_pingtukuai_fanghao()
    {
        IWSound.Single.Play("Ma_40");
    }

    public static void pingtu_texiao_jieduanxing()
    {
        IWSound.Single.Play("Ma_41");
    }

    public static void pingtu_qingzhu()
    {
        // Ma_42 is played by all six *_qingzhu methods: pingtu, sheji, dajia, qiuhun, zhuangban
        // and zhuomican.
        IWSound.Single.Play("Ma_42");
    }

    // 射击
    public static void sheji_zhuazi_pian()
    {
        IWSound.Single.Play("Ma_43");
    }

    public static void sheji_zhuazi_zheng()
    {
        IWSound.Single.Play("Ma_44");
    }

    public static void sheji_mifen()
    {
        // Same key as the GameObject overload at the top, but played without a GameObject
        // argument.
        IWSound.Single.Play("Ma_45");
    }

    public static void sheji_gongji()
    {
        IWSound.Single.Play("Ma_46");
    }

    public static void sheji_shibai()
    {
        IWSound.Single.Play("Ma_47");
    }

    public static void sheji_chi()
    {
        IWSound.Single.Play("Ma_48");
    }

    public static void sheji_hahaha1()
    {
        // The three hahaha variants play consecutive keys Ma_49, Ma_50 and Ma_51.
        IWSound.Single.Play("Ma_49");
    }

    public static void sheji_hahaha2()
    {
        IWSound.Single.Play("Ma_50");
    }

    public static void sheji_hahaha3()
    {
        IWSound.Single.Play("Ma_51");
    }

    public static void sheji_zhaopian()
    {
        // Ma_52 is shared by sheji_zhaopian, dajia_zhaopian and qiuhun_zhaopian;
        // zhuangban_zhaoxiang uses Ma_106 instead.
        IWSound.Single.Play("Ma_52");
    }

    public static void sheji_qingzhu()
    {
        IWSound.Single.Play("Ma_42");
    }

    // 打假
    public static void dajia_daojishi()
    {
        // The dajia_* methods use Ma_54 through Ma_62 in declaration order, then reuse Ma_52 and
        // Ma_42.
        IWSound.Single.Play("Ma_54");
    }

    public static void dajia_go()
    {
        IWSound.Single.Play("Ma_55");
    }

    public static void dajia_qiaogu()
    {
        IWSound.Single.Play("Ma_56");
    }

    public static void dajia_beida()
    {
        IWSound.Single.Play("Ma_57");
    }

    public static void dajia_gongji()
    {
        IWSound.Single.Play("Ma_58");
    }

    public static void dajia_jifei()
    {
        IWSound.Single.Play("Ma_59");
    }

    public static void dajia_shibai()
    {
        IWSound.Single.Play("Ma_60");
    }

    public static void dajia_shengli()
    {
        IWSound.Single.Play("Ma_61");
    }

    public static void dajia_chongwan()
    {
        IWSound.Single.Play("Ma_62");
    }

    public static void dajia_zhaopian()
    {
        IWSound.Single.Play("Ma_52");
    }

    public static void dajia_qingzhu()
    {
        IWSound.Single.Play("Ma_42");
    }

    // 求婚
    public static void qiuhun_hongxin_chuxian()
    {
        // The qiuhun_* methods use Ma_65 through Ma_93 in declaration order, then reuse Ma_52 and
        // Ma_42.
        IWSound.Single.Play("Ma_65");
    }

    public static void qiuhun_hongxin_xiaoshi()
    {
        IWSound.Single.Play("Ma_66");
    }

    public static void qiuhun_shumu_yaohuan()
    {
        IWSound.Single.Play("Ma_67");
    }

    public static void qiuhun_maotouyin()
    {
        IWSound.Single.Play("Ma_68");
    }

    public static void qiuhun_yueliang_shuijiao()
    {
        IWSound.Single.Play("Ma_69");
    }

    public static void qiuhun_daiji_changge()
    {
        IWSound.Single.Play("Ma_70");
    }

    public static void qiuhun_daiji_xiushe()
    {
        IWSound.Single.Play("Ma_71");
    }

    public static void qiuhun_yinfu_1()
    {
        // For yinfu_n the key is Ma_(71+n): yinfu_5 gives Ma_76 and yinfu_21 gives Ma_92. The
        // pattern must be kept when adding a note.
        IWSound.Single.Play("Ma_72");
    }

    public static void qiuhun_yinfu_2()
    {
        IWSound.Single.Play("Ma_73");
    }

    public static void qiuhun_yinfu_3()
    {
        IWSound.Single.Play("Ma_74");
    }

    public static void qiuhun_yinfu_4()
    {
        IWSound.Single.Play("Ma_75");
    }

    public static void qiuhun_yinfu_5()
    {
        IWSound.Single.Play("Ma_76");
    }

    public static void qiuhun_yinfu_6()
    {
        IWSound.Single.Play("Ma_77");
    }

    public static void qiuhun_yinfu_7()
    {
        IWSound.Single.Play("Ma_78");
    }

    public static void qiuhun_yinfu_8()
    {
        IWSound.Single.Play("Ma_79");
    }

    public static void qiuhun_yinfu_9()
    {
        IWSound.Single.Play("Ma_80");
    }

    public static void qiuhun_yinfu_10()
    {
        IWSound.Single.Play("Ma_81");
    }

    public static void qiuhun_yinfu_11()
    {
        IWSound.Single.Play("Ma_82");
    }

    public static void qiuhun_yinfu_12()
    {
        IWSound.Single.Play("Ma_83");
    }

    public static void qiuhun_yinfu_13()
    {
        IWSound.Single.Play("Ma_84");
    }

    public static void qiuhun_yinfu_14()
    {
        IWSound.Single.Play("Ma_85");
    }

    public static void qiuhun_yinfu_15()
    {
        IWSound.Single.Play("Ma_86");
    }

    public static void qiuhun_yinfu_16()
    {
        IWSound.Single.Play("Ma_87");
    }

    public static void qiuhun_yinfu_17()
    {
        IWSound.Single.Play("Ma_88");
    }

    public static void qiuhun_yinfu_18()
    {
        IWSound.Single.Play("Ma_89");
    }

    public static void qiuhun_yinfu_19()
    {
        IWSound.Single.Play("Ma_90");
    }

    public static void qiuhun_yinfu_20()
    {
        IWSound.Single.Play("Ma_91");
    }

    public static void qiuhun_yinfu_21()
    {
        IWSound.Single.Play("Ma_92");
    }

    public static void qiuhun_paopao_doudong()
    {
        IWSound.Single.Play("Ma_93");
    }

    public static void qiuhun_zhaopian()
    {
        IWSound.Single.Play("Ma_52");
    }

    public static void qiuhun_qingzhu()
    {
        IWSound.Single.Play("Ma_42");
    }

    // 装扮
    public static void zhuangban_cankao_chuxian()
    {
        // The zhuangban_* methods use Ma_96 through Ma_107 in declaration order, then reuse Ma_42.
        IWSound.Single.Play("Ma_96");
    }

    public static void zhuangban_cankao_zhakai()
    {
        IWSound.Single.Play("Ma_97");
    }

    public static void zhuangban_daoju_dianji()
    {
        IWSound.Single.Play("Ma_98");
    }

    public static void zhuangban_daoju_songkai()
    {
        IWSound.Single.Play("Ma_99");
    }

    public static void zhuangban_daoju_fanghao()
    {
        IWSound.Single.Play("Ma_100");
    }

    public static void zhuangban_tou_haidao()
    {
        IWSound.Single.Play("Ma_101");
    }

    public static void zhuangban_tou_yuhanyuan()
    {
        IWSound.Single.Play("Ma_102");
    }

    public static void zhuangban_tou_shengdang()
    {
        IWSound.Single.Play("Ma_103");
    }

    public static void zhuangban_tou_nangua()
    {
        IWSound.Single.Play("Ma_104");
    }

    public static void zhuangban_tou_jiqiren()
    {
        IWSound.Single.Play("Ma_105");
    }

    public static void zhuangban_zhaoxiang()
    {
        IWSound.Single.Play("Ma_106");
    }

    public static void zhuangban_zhaopian_hualuo()
    {
        IWSound.Single.Play("Ma_107");
    }

    public static void zhuangban_qingzhu()
    {
        IWSound.Single.Play("Ma_42");
    }

    // 捉迷藏
    public static void zhuomican_qiche_doudong()
    {
        // The zhuomican_* methods use Ma_109 through Ma_118 in declaration order, then reuse
        // Ma_42.
        IWSound.Single.Play("Ma_109");
    }

    public static void zhuomican_tanlang_tishi()
    {
        IWSound.Single.Play("Ma_110");
    }

    public static void zhuomican_tanlang_zhaodao()
    {
        IWSound.Single.Play("Ma_111");
    }

    public static void zhuomican_tanlang_chumo()
    {
        IWSound.Single.Play("Ma_112");
    }

    public static void zhuomican_tanlang_suoxiao()
    {
        IWSound.Single.Play("Ma_113");
    }

    public static void zhuomican_tanlang_fangcuo()
    {
        IWSound.Single.Play("Ma_114");
    }

    public static void zhuomican_guli1()
    {
        // guli1 to guli3 play consecutive keys Ma_115 to Ma_117.
        IWSound.Single.Play("Ma_115");
    }

    public static void zhuomican_guli2()
    {
        IWSound.Single.Play("Ma_116");
    }

    public static void zhuomican_guli3()
    {
        IWSound.Single.Play("Ma_117");
    }

    public static void zhuomican_tanlang_diaoluo()
    {
        IWSound.Single.Play("Ma_118");
    }

    public static void zhuomican_qingzhu()
    {
        IWSound.Single.Play("Ma_42");
    }

    // 背景音乐
    public static void bgm_main()
    {
        // The background-music shortcuts use Ma_120 through Ma_126, one per mode. Whether a track
        // loops or replaces the previous one is decided by SCSound.Play, not here.
        IWSound.Single.Play("Ma_120");
    }

    public static void bgm_pingtu()
    {
        IWSound.Single.Play("Ma_121");
    }

    public static void bgm_sheji()
    {
        IWSound.Single.Play("Ma_122");
    }

    public static void bgm_dajia()
    {
        IWSound.Single.Play("Ma_123");
    }

    public static void bgm_qiuhun()
    {
        IWSound.Single.Play("Ma_124");
    }

    public static void bgm_zhuangban()
    {
        IWSound.Single.Play("Ma_125");
    }

    public static void bgm_zhuomican()
    {
        IWSound.Single.Play("Ma_126");
    }
}
