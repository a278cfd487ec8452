/*
 * Decodes a carrier action message and stores one history 220 record. The record holds the
 * date-time, action, carrier ID, port and attribute count, and then each attribute's ID followed
 * by its value fields. It then sends a refresh notice flagged as received. The field buffer is
 * sized before writing, and nothing is stored when decode returns nonzero.
 */
using System;
using System.Windows.Forms;
using ZalvaLin;

namespace PrinoRix
{
    class s3f17_proc
    {
        public static void s3f17(uint trid, ref DSHMSG smsg)
        {
            String[] para = new string[256];
            int para_count = 0;

            DshCarAction req_class = new DshCarAction();
            int rc = req_class.decode(ref smsg);
            if (rc == 0)
            {
                // The count is 5 header fields plus, per attribute, 3 + 2n for a content map, 3 +
                // n for a slot map, and 2 for anything else. For example, a two-entry content map
                // and a capacity give 5 + 7 + 2 = 14.
                int para_need = 5;
                for (int i = 0; i < req_class.count; i++)
                {
                    switch (req_class.list[i].attr_index)
                    {
                        case 5:  // contentMap
                            para_need += 3 + 2 * req_class.list[i].content_map.count;
                            break;
                        case 7:  // slotMap
                            para_need += 3 + req_class.list[i].slot_map.count;
                            break;
                        default:
                            para_need += 2;
                            break;
                    }
                }
                // The 256-field buffer is replaced only when the computed need is larger.
                if (para_need > para.Length) para = new string[para_need];

                para[para_count++] = mon_hist.get_dtime();
                para[para_count++] = req_class.caction;
                para[para_count++] = req_class.carid;
                para[para_count++] = req_class.port.ToString();
                para[para_count++] = req_class.count.ToString();

                for (int i = 0; i < req_class.count; i++)
                {
                    // Every attribute writes its ID first. An attribute index not listed below
                    // writes only that ID.
                    para[para_count++] = req_class.list[i].attrid;
                    switch (req_class.list[i].attr_index)
                    {
                        case 0:  // objType
                            para[para_count++] = req_class.list[i].objtype;
                            break;
                        case 1:  // objID
                            para[para_count++] = req_class.list[i].objid;
                            break;
                        case 2:  // capacity
                            para[para_count++] = req_class.list[i].capacity.ToString();
                            break;
                        case 3:  // accessStatus
                            para[para_count++] = req_class.list[i].access_status.ToString();
                            break;
                        case 4:  // idStatus
                            para[para_count++] = req_class.list[i].id_status.ToString();
                            break;
                        case 5:  // contentMap
                            decode_content_map(req_class, i, para, ref para_count);
                            break;
                        case 6:  // location
                            para[para_count++] = req_class.list[i].location;
                            break;
                        case 7:  // slotMap
                            decode_slot_map(req_class, i, para, ref para_count);
                            break;
                        case 8:  // mapStatus
                            para[para_count++] = req_class.list[i].map_status.ToString();
                            break;
                        case 9:  // substCount
                            para[para_count++] = req_class.list[i].subst_count.ToString();
                           break;
                        case 10:  // usage
                            para[para_count++] = req_class.list[i].usage;
                            break;
                        default:
                            break;
                    }
                }
                mon_hist.hclass.put_hist_data(220, para_count, para);
                wm_msg.send_refresh_msg_send(220, class_control_constant.SECS_RECV_FLAG);
            }
        }

        // contentMap
        static void decode_content_map(DshCarAction req_class, int i, string[] para, ref int para_count)
        {
            // Writes the MULTI_VAL2 marker, the entry count, and then lot ID/substrate pairs.
            // para_count is advanced by ref, so the caller carries on after them.
            int j;
            para[para_count++] = class_control_constant.MULTI_VAL2;
            int n = req_class.list[i].content_map.count;         // n

            para[para_count++] = n.ToString();
            for (j = 0; j < n; j++)
            {
                para[para_count++] = req_class.list[i].content_map.lotid_list[j];
                para[para_count++] = req_class.list[i].content_map.subst_list[j];
             }
        }

        // slotMap
        static void decode_slot_map(DshCarAction req_class, int i, string[] para, ref int para_count)
        {
            int j;
            // The slot map uses the MULTI_VAL marker, then the count, then each slot ID as a
            // string.
            para[para_count++] = class_control_constant.MULTI_VAL;
            int n = req_class.list[i].slot_map.count;         // n

            para[para_count++] = n.ToString();
            for (j = 0; j < n; j++)
            {
                para[para_count++] = req_class.list[i].slot_map.slotid_list[j].ToString();
            }
        }
    }
}
