/*
 * Supplies the App_Key and lottery IDs for one PRIVODOR-based platform. An ID configured in the
 * account's LotteryPlatformMapping wins, and only when none exists does the built-in switch give a
 * fixed ID for the lottery type. A type missing from both returns null.
 */
using Utility;
using WebLog;
using Newtonsoft.Json;
using System.Windows.Forms;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public class WTYL : PRIVODOR
    {
        protected override string App_Key => "YOUR_WTYL_APP_KEY";
        public override string GetBetsLotteryID(LotteryType pType)
        {
            string lotteryId = null;

            // The mapping is keyed by the enum name, for example "TXFFC", so a configured entry
            // with that name overrides the built-in ID below.
            if (Class11.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out lotteryId))
            {
                return lotteryId;
            }
            else
            {
                // The switch has no default, so every type not listed keeps the null left by the
                // failed lookup.
                switch (pType)
                {
                    // 吾同
                    case LotteryType.TXFFC:
                        // The three TX types take consecutive IDs 190, 191 and 192.
                        lotteryId = "190";//分分彩
                        break;
                    case LotteryType.TX5FC:
                        lotteryId = "191";//五分彩
                        break;
                    case LotteryType.TXTFC:
                        lotteryId = "192";//十分彩
                        break;

                    // These IDs are not in enum order, so each case must keep its own value when
                    // entries are added or moved.
                    case LotteryType.LFDJSSC:
                        lotteryId = "227";//极速赛车
                        break;
                    case LotteryType.MD2FC:
                        lotteryId = "228";//迷你赛车
                        break;
                    case LotteryType.TWSSC:
                        lotteryId = "235";//台湾时时彩
                        break;
                    case LotteryType.QQFFC:
                        lotteryId = "218";//奇趣分分彩
                        break;

                    case LotteryType.HN5FC:
                        lotteryId = "271";//越南5分彩
                        break;
                    case LotteryType.SUNDGGFFC:
                        lotteryId = "251";//幸运飞艇冠亚和
                        break;
                    case LotteryType.SUNDSGFFC:
                        lotteryId = "250";//幸运飞艇双面盘
                        break;
                    case LotteryType.XYFTPK10:
                        lotteryId = "169";
                        break;
                    case LotteryType.SUND5FPK10:
                        lotteryId = "232";//5分PK10
                        break;
                    // The 快三 types use IDs between 306 and 314, in an order unrelated to the case
                    // order here.
                    case LotteryType.SUNDCA5:
                        lotteryId = "312";//加拿大5分快三
                        break;
                    case LotteryType.SUNDMLT5:
                        lotteryId = "314";//美东5分快三
                        break;
                    case LotteryType.SUNDUS4:
                        lotteryId = "306";//美运快三
                        break;
                    case LotteryType.SUNDSL5:
                        lotteryId = "307";//世界5分快三
                        break;
                    case LotteryType.SUNDGR5:
                        lotteryId = "308";//格陵5分快三
                        break;
                    case LotteryType.SUNDMXG:
                        lotteryId = "309";//墨西哥5分快三
                        break;
                    case LotteryType.SUNDKT4:
                        lotteryId = "310";//快乐4分快三
                        break;

                    // The 1-minute and 5-minute racing pairs interleave: BALFC 343 and BA5FC 344,
                    // then HBLFC 345 and HB5FC 346.
                    case LotteryType.BALFC:
                        lotteryId = "343";//BG赛车1分彩
                        break;
                    case LotteryType.HBLFC:
                        lotteryId = "345";//韩国赛车1分彩
                        break;
                    case LotteryType.BA5FC:
                        lotteryId = "344";//BG赛车5分彩
                        break;
                    case LotteryType.HB5FC:
                        lotteryId = "346";//韩国赛车5分彩
                        break;
                    case LotteryType.BAETHLFC:
                        lotteryId = "347";//ETH赛车1分彩
                        break;
                    case LotteryType.BABTCLFC:
                        lotteryId = "349";//BTC赛车1分彩
                        break;
                    case LotteryType.BAETH5FC:
                        lotteryId = "348";//ETH赛车5分彩
                        break;
                    case LotteryType.BABTC5FC:
                        lotteryId = "350";//BTC赛车5分彩
                        break;

                    // Each VR game has separate IDs for its 1-minute and 5-minute forms, for
                    // example VR1F3D 289 and VR5F3D 293.
                    case LotteryType.VR1FC:
                        lotteryId = "288";//VR 1分彩
                        break;
                    case LotteryType.VR5FC:
                        lotteryId = "287";//VR 5分彩
                        break;
                    case LotteryType.VR1F3D:
                        lotteryId = "289";//VR 3d
                        break;
                    case LotteryType.VR5F3D:
                        lotteryId = "293";
                        break;
                    case LotteryType.VR1F11X5:
                        lotteryId = "291";//VR 11-5-1
                        break;
                    case LotteryType.VR5F11X5:
                        lotteryId = "295";
                        break;
                    case LotteryType.VR1FPK10:
                        lotteryId = "292";//VR PK10-1
                        break;
                    case LotteryType.VR5FPK10:
                        lotteryId = "296";//VR 赛车
                        break;

                    // The SHYL entries use low IDs, 20 and 22 for the 彩 types and 25 and 28 for
                    // the 11选5 types.
                    case LotteryType.SHYLFFC:
                        lotteryId = "20";//上海1分彩
                        break;
                    case LotteryType.SHYL3FC:
                        lotteryId = "22";//上海3分彩
                        break;
                    case LotteryType.SHYL3FPK10:
                        lotteryId = "149";//上海极速赛车
                        break;
                    case LotteryType.SHYLFF11X5:
                        lotteryId = "25";//上海1分11选5
                        break;
                    case LotteryType.SHYL5F11X5:
                        lotteryId = "28";//上海11选5
                        break;
                }


                // Returns the switch ID or null; nothing here checks the ID against the platform.
                return lotteryId;
            }
        }
    }
}
