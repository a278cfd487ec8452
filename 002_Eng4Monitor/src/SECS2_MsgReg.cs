/*
 * Registers a fixed list of number pairs with the engine object, making one set_pri_msg call per
 * pair and logging errors and repeat registrations through formMain.fm. If the last registration
 * returns a positive result, it reads back the engine's registered list and logs each entry.
 * eng_class must be assigned before set_SECS2_msg is called, because the method uses it without a
 * null check.
 */
using ZalvaLin;

namespace PrinoRix
{
    public class SECS2_MsgReg
    {
        /// <summary>
        /// These offsets are added into table entries: S1 to a first value, and R1 or R2 to a
        /// second value. For example, (S1+7) gives 87, (R1+3) gives 133 and (R2+1) gives 195 before
        /// they reach set_pri_msg.
        /// </summary>
        private const int S1 = 0x50;
        private const int R1 = 0x82;
        private const int R2 = 0xC2;

        /// <summary>
        /// Values 101 to 113 are used as first values in a group of table pairs and are passed to
        /// set_pri_msg like any other pair.
        /// </summary>
        private const int S_EC = 101;
        private const int S_SV = 102;
        private const int S_DV = 103;
        private const int S_RP = 104;
        private const int S_CE = 105;
        private const int S_AL = 106;
        private const int S_PP = 107;
        private const int S_FPP = 108;
        private const int S_RCP = 109;
        private const int S_PRJ = 110;
        private const int S_CJ = 111;
        private const int S_CAR = 112;
        private const int S_SBS = 113;

        public DshEngine eng_class;

        /// <summary>
        /// The table is read two values at a time: msg_tab[2n] is the first value of pair n and
        /// msg_tab[2n+1] is the second. The closing 0,0 ends the scan, so every real pair needs a
        /// non-zero first value and new pairs must go before it.
        /// </summary>
        private int[] msg_tab =
        {
                1,1,(S1+1),1,1,13,(S1+1),13,1,3,1,11,1,15,1,17,
                2,13,2,15,2,17,(S1+2),17,
                2,23,2,29,2,31,2,33,2,35,2,37,2,41,2,43,2,45,2,47,2,49,
                3,17,3,23,3,25,3,27,
                5,1,5,3,5,5,6,1,6,11,6,15,6,19,6,23,
                7,3,7,5,7,17,7,19,7,23,7,25,7,27,7,29,
                (S1+7),3,(S1+7),5,(S1+7),23,(S1+7),25,
                10,1,10,3,10,5,14,9,14,11,(S1+14),9,
                15,3,(S1+15),3,15,5,(S1+15),5,15,7,(S1+15),7,15,9,(S1+15),9,
                15,13,(S1+15),13,15,17,(S1+15),17,
                16,5,16,11,16,15,16,17,16,19,16,21,16,27,
                S_EC,21, S_SV,21, S_DV,21, S_EC,25, S_SV,25, S_DV,25, S_RP,21, S_CE,21, S_CE,23,
                S_AL,23, S_RP,25, S_CE,25,
                S_PP,21, S_PP,23, S_PP,25, S_FPP,21, S_FPP,23, S_FPP,25, S_RCP,21, S_RCP,23, S_RCP,25,
                S_PRJ,21, S_PRJ,23, S_PRJ,25, S_CJ,21, S_CJ,23, S_CJ,25, S_CAR,21, S_CAR,23, S_CAR,25,
                S_SBS,21, S_SBS,23, S_SBS,25,
                1,(R1+1),1,(R1+13),2,(R1+17),5,(R1+1),6,(R1+1),6,(R1+11),
                7,(R1+3),7,(R1+5),7,(R1+23),7,(R1+25),7,(R1+27),7,(R1+29),
                10,(R1+1),15,(R1+3),15,(R1+5),15,(R1+7),15,(R1+9),15,(R1+13),15,(R1+17),
                1,(R2+1),1,(R2+13),1,(R2+3),1,(R2+11),1,(R2+15),1,(R2+17),
                2,(R2+13),2,(R2+15),2,(R2+17),2,(R2+23),2,(R2+29),2,(R2+31),2,(R2+33),
                2,(R2+35),2,(R2+37),2,(R2+41),2,(R2+43),2,(R2+45),2,(R2+47),2,(R2+49),
                3,(R2+17),3,(R2+23),3,(R2+25),3,(R2+27),
                5,(R2+3),5,(R2+5),6,(R2+15),6,(R2+19),6,(R2+23),
                7,(R2+3),7,(R2+5),7,(R2+17),7,(R2+19),7,(R2+23),7,(R2+25),7,(R2+27),7,(R2+29),
                10,(R2+3),10,(R2+5),14,(R2+9),14,(R2+11),(S1+14),(R2+9),
                15,(R2+3),15,(R2+5),15,(R2+7),15,(R2+9),15,(R2+13),15,(R2+17),
                16,(R2+5),16,(R2+11),16,(R2+15),16,(R2+17),16,(R2+19),16,(R2+21),16,(R2+27),
                99,3,99,13,99,23,99,33,99,99,
                100,1,0,0 };

        public SECS2_MsgReg()
        {
            
        }
        public int set_SECS2_msg()
        {
            int ret = 0;
            // The loop stops at the first pair whose first value is 0. For example, n=0 reads 1,1
            // and registers S1F1.
            for (int n = 0; msg_tab[n * 2] != 0; n++)
            {
                ret = eng_class.set_pri_msg(msg_tab[n * 2], msg_tab[n * 2 + 1]);
                // A negative result stops the remaining pairs and becomes the return value. A
                // result of 1 is only logged, and the scan continues.
                if (ret < 0)
                {
                    formMain.fm.OutLog("eng_class.set_pri_msg() error " +
                        "S" + msg_tab[n * 2].ToString() + "F" + msg_tab[n * 2 + 1].ToString());
                    break;
                }
                else if (ret == 1)
                {
                    formMain.fm.OutLog("eng_class.set_pri_msg() double registration " +
                        "S" + msg_tab[n * 2].ToString() + "F" + msg_tab[n * 2 + 1].ToString());
                }
            }
            // ret holds only the result of the last call made, so the listing runs only when that
            // final registration returned a positive value.
            if (ret > 0)
            {
                int[] o_list = new int[1024];
                int count = eng_class.get_pri_msg(o_list, 1024);
                formMain.fm.OutLog("eng_class.get_pri_msg() count=" + count.ToString());
                if (count > 0)
                {
                    for (int n = 0; n < count; n++)
                    {
                        // Each returned entry is split as value/256 and value%256 for the log. For
                        // example, 257 prints as S1F1.
                        formMain.fm.OutLog((n + 1).ToString() + ". S" + (o_list[n] / 256).ToString() +
                                        "F" + (o_list[n] % 256).ToString());
                    }
                }
            }
            return ret;
        }

    }
}
