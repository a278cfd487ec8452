///----------------------------------------------------------------
///
/// 名     稱: class_decode_rsp_msg.cs
/// 　　　　　　DSH Monitor Application Source File
/// 描     述: 解碼所有Response 訊息之程式
///
///----------------------------------------------------------------

using System;
using System.Runtime.InteropServices;
using ZalvaLin;

namespace PrinoRix
{
    /// <summary>
    /// Static decoders that turn an already received reply message (DSHMSG) into a flat string
    /// array. Most of them write from para[1] onward, leave para[0] to the caller, and return the
    /// index one past the last slot written, which is the number of slots used counting slot 0. The
    /// code relies on each HSMS read advancing mmsg, so identical calls return successive items,
    /// and on mmsg.next holding the format code of the item about to be read.
    /// </summary>
    class class_decode_rsp_msg
    {

        /// <summary>
        /// 解碼 S1F2 回覆訊息之程式。
        /// 回覆訊息格式: MDLN 與 SOFTREV
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態之回覆訊息。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static Int32 decode_s1f2(ref DSHMSG mmsg, string[] para)
        {
            IntPtr ptr;
            int ret = -1;
            int item;
            // x starts at 1 because para[0] is left for the caller, and each write advances it. On
            // success the method returns x, the count of slots used including slot 0.
            Int32 x = 1;

            // The 64-byte buffer is shared by both string reads below and its size is passed to
            // each, so the allocation and the passed size must change together.
            ptr = Marshal.AllocCoTaskMem(64);
            // The loop body runs once; each break jumps straight to the single FreeCoTaskMem
            // below, so the buffer is released on every exit path.
            while (true)
            {
                // A read with format 0 and no buffer is used as a list header, and its return is
                // the element count. Only an empty list (0) or a two-element list is accepted; any
                // other value leaves ret at -1.
                item = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (item != 2 && item != 0)
                {
                    break;
                }
                // The count is stored first so a reader of para can tell the empty form from the
                // full one. Example: a two-item reply gives para[1]="2", para[2] and para[3] the
                // two strings, and a return of 4; an empty list gives para[1]="0" and a return of
                // 2.
                para[x++] = item.ToString();
                if (item == 2)
                {
                    // Format 16 is read as text into ptr, and PtrToStringAnsi copies it up to the
                    // first zero byte into a managed string before the next read reuses the
                    // buffer.
                    item = HSMS.D_GetItem(ref mmsg, 16, ptr, 64);
                    if (item < 0)
                    {
                        break;
                    }
                    para[x++] = Marshal.PtrToStringAnsi(ptr);
                    item = HSMS.D_GetItem(ref mmsg, 16, ptr, 64);
                    if (item < 0)
                    {
                        break;
                    }
                    para[x++] = Marshal.PtrToStringAnsi(ptr);
                }
                // ret becomes 0 only after every read has succeeded; this is what makes the final
                // expression return x instead of -1.
                ret = 0;
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return (ret < 0) ? ret : x;
        }

        /// <summary>
        /// 解碼包含 V-VALUE 之訊息為字串陣列參數。
        /// 適用的訊息包括: S2F34, S2F38, S5F8 等等。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回負值，解碼錯誤。
        /// </returns>

        public static Int32 decode_v_value(ref DSHMSG mmsg, string[] para)
        {
            int ret = -1;
            int k;
            int count;
            Int32 x = 1;
            // One 4096-byte buffer serves every value in the message, including nested values
            // decoded by decode_L_v, which receives the same pointer and size.
            int bfsize = 4096;

            IntPtr ptr = Marshal.AllocCoTaskMem(bfsize);

            while (true)
            {
                // This top-level list header gives the number of name/value groups; a negative
                // return stops decoding with ret still -1.
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                // From here ret holds the last read's result, so an empty top list counts as
                // success and returns 2.
                ret = 0;
                para[x++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    // The format code is taken from mmsg.next before the item is consumed. It is
                    // stored through format_name.get_name and also selects how ptr_to_string
                    // renders the bytes.
                    k = mmsg.next;
                    para[x++] = format_name.get_name(k);
                    // For a nested list (format 0) the return is used as that list's element
                    // count. For other formats a positive return means data was placed in ptr.
                    ret = HSMS.D_GetItemExtA(ref mmsg, k, ptr, bfsize);
                    if (ret < 0)
                    {
                        break;
                    }

                    // A format 0 item recurses through decode_L_v with the shared x, so nested
                    // values land right after the list's own name slot. Example: a top list of
                    // [text "A", list of one numeric value] gives para[1]="2", para[2]=text format
                    // name, para[3]="A", para[4]=list format name, para[5]=MULTI_VAL, para[6]="1",
                    // para[7]=numeric format name, para[8]=its text, and a return of 9.
                    if (k == 0)
                    {
                        ret = decode_L_v(ref mmsg, ret, ptr, bfsize, ref para, ref x);
                        if (ret < 0) break;
                    }
                    else
                    {
                        // A zero-length item is stored as an empty string, so each non-list item
                        // still takes exactly one value slot after its name slot.
                        if (ret > 0)
                        {
                            para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                        }
                        else
                        {
                            para[x++] = "";
                        }
                    }

                }
                break;
            }
 
            Marshal.FreeCoTaskMem(ptr);
            return (ret < 0) ? ret : x;
        }

        /// <summary>
        /// decode_v_value()函式所呼叫的副程式。
        /// 其功能為解碼巢狀之 V-VALUE 項目。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="n">V-Value 項目個數。</param>
        /// <param name="ptr">存放資料的指標。</param>
        /// <param name="bfsize">指標大小。</param>
        /// <param name="x">para 陣列使用的編號。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，傳回 0；否則，傳回 -1。
        /// </returns>

        static Int32 decode_L_v(ref DSHMSG mmsg, Int32 n, IntPtr ptr, Int32 bfsize, ref string[] para, ref Int32 x)
        {
            int k;
            int ret;

            // The MULTI_VAL marker and the element count are written before the children. A
            // consumer scanning para can then tell a nested list from a plain value and knows how
            // many name/value groups follow.
            para[x++] = class_control_constant.MULTI_VAL;
            para[x++] = n.ToString();

            // Each child takes a name slot plus either one value slot or, if it is itself a list,
            // a marker, a count and its own children. x is passed by ref, so every depth appends
            // to the same running position.
            for (int i = 0; i < n; i++)
            {
                k = mmsg.next;
                para[x++] = format_name.get_name(k);
                ret = HSMS.D_GetItemExtA(ref mmsg, k, ptr, bfsize);
                // A failed read at any depth returns -1, which decode_v_value passes on as its own
                // negative result.
                if (ret < 0) return -1;

                if (k == 0)
                {
                    // Recursion depth follows the nesting depth of the message. Every level reuses
                    // the caller's buffer, which works because a list's count is already held in
                    // ret before its children overwrite ptr.
                    ret = decode_L_v(ref mmsg, ret, ptr, bfsize, ref para, ref x);
                    if (ret < 0) return -1;
                }
                else
                {
                    if (ret > 0)
                    {
                        para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr,k);
                    }
                    else
                    {
                        para[x++] = "";
                    }
                }

            }
            return 0;
        }

        /// <summary>
        /// 解碼 S1F14 訊息為字串陣列參數。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static Int32 decode_s1f14(ref DSHMSG mmsg, string[] para)
        {
            int ret =  -1;
            int count;
            Int32 x = 1;
            // These 100 bytes bound every text element read in the loop below.
            int bfsize = 100;
            int d = 0;

            IntPtr ptr = Marshal.AllocCoTaskMem(bfsize);

            while (true)
            {
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                // The reply must be a two-element list; any other shape leaves ret at -1 and the
                // method returns -1.
                if (count != 2)
                {
                    break;
                }
                // The first element is read as a single value directly into the int d rather than
                // through the buffer, and its number is stored as text.
                ret = HSMS.D_GetItem(ref mmsg, mmsg.next, ref d, 1);
                if (ret < 0)
                {
                    break;
                }
                para[x++] = d.ToString();
                // The second element is a list of text items, and its count is stored ahead of
                // them.
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    // When this inner header read fails, "0" is written at para[x] without
                    // advancing x, and ret keeps the earlier read's non-negative result.
                    para[x] = "0";
                    break;
                }
                para[x++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    // Every element is read as format 16 text whatever mmsg.next reports. Example:
                    // d=0 with two strings gives para[1]="0", para[2]="2", para[3], para[4], and a
                    // return of 5.
                    ret = HSMS.D_GetItemExtA(ref mmsg, 16, ptr, bfsize);
                    if (ret < 0)
                    {
                        break;
                    }
                    para[x++] = Marshal.PtrToStringAnsi(ptr);
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return (ret < 0) ? ret : x;
        }

        /// <summary>
        /// 解碼 S1F12 S5F10 訊息為字串陣列參數。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static Int32 decode_s1f12(ref DSHMSG mmsg, string[] para)
        {
            int ret = -1;
            int count;
            Int32 x = 1;
            // A 512-byte buffer, reused for every value of every entry.
            int bfsize = 512;
            int k = 0;
            IntPtr ptr = Marshal.AllocCoTaskMem(bfsize);

            while (true)
            {
                // The outer list count is the number of three-value entries that follow.
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                // Setting ret to 0 here makes an empty outer list a success that returns 2.
                ret = 0;
                para[x++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    // Each entry must itself be a three-element list; any other size forces ret to
                    // -1.
                    ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    if (ret != 3)
                    {
                        ret = -1;
                        break;
                    }
                    // Each of the three values is converted using its own format code from
                    // mmsg.next, so numeric and text items all become strings. Example: two
                    // entries give para[1]="2", six strings in para[2] to para[7], and a return of
                    // 8.
                    for (int j = 0; j < 3; j++)
                    {
                        k = mmsg.next;
                        ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                        if (ret < 0)
                        {
                            break;
                        }
                        para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr,k);
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return (ret < 0) ? ret : x;
        }

        /// <summary>
        /// 解碼 S2F30 訊息為字串陣列參數。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static Int32 decode_s2f30(ref DSHMSG mmsg, string[] para)
        {
            int ret = -1;
            int count;
            Int32 x = 1;
            int  bfsize = 512;
            int k = 0;
            IntPtr  ptr = Marshal.AllocCoTaskMem(bfsize);

            while (true)
            {
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                      break;
                }
                // As in decode_s1f12, an empty outer list succeeds and returns 2.
                ret = 0;
                para[x++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    // Each entry must be a list of exactly six elements, otherwise ret becomes -1.
                    if (ret != 6)
                    {
                        ret = -1;
                        break;
                    }
                    // The six values are written in message order. Example: one entry gives
                    // para[1]="1", para[2] to para[7], and a return of 8.
                    for (int j = 0; j < 6; j++)
                    {
                        k = mmsg.next;
                        ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                        if (ret < 0)
                        {
                            break;
                        }
                        para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                    }

                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return (ret < 0) ? ret : x;
        }

        /// <summary>
        /// 解碼基本 ACK 方式 RSP 訊息
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的回覆訊息。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>
        public static int decode_msg_ack(ref DSHMSG mmsg, string[] para)
        {
            int result;
            int i = 1;
            // The single item is read with the format reported by mmsg.next into one byte, with
            // the element count limited to 1.
            byte obj_ack = 0;
            result = HSMS.D_GetItem(ref mmsg, mmsg.next, ref obj_ack, 1);
            if (result < 0) return -1;
            // On success the method returns 2, with para[1] holding the acknowledge code as a
            // decimal string; a failed read returns -1 before anything is written.
            para[i++] = obj_ack.ToString();
            return i;
        }

        /// <summary>
        /// 解碼基本 准許的回應
        /// 格式 : [Pname,Pvalue],[Pname,Pvalue]....
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的回覆訊息。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>
        public static int decode_msg_rcmd_rsp(ref DSHMSG mmsg, string[] para)
        {
            int n = 1;
            int buf_size = 512;
            int a = 0;
            int result;
            int item = 0;
            int i;
            int j;

            // The acknowledge element is read as one value into this int.
            int hcack = 0;

            IntPtr ptr = Marshal.AllocCoTaskMem(buf_size);
            while (true)
            {
                // The reply must be a two-element list of acknowledge code and parameter list.
                result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (result != 2)
                {
                    break;
                }
                result = HSMS.D_GetItem(ref mmsg, mmsg.next, ref hcack, 1);
                if (result < 0)
                {
                    break;
                }
                para[n++] = hcack.ToString();
                result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (result < 0)
                {
                    break;
                }
                // item is reset so that an empty parameter list leaves it at 0 and the method
                // returns n.
                item = 0;
                para[n++] = result.ToString();
                for (i = 0; i < result; i++)
                {
                    // Each parameter entry must be a two-element list; any other size sets item to
                    // -1, which the return expression reports as failure.
                    item = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    if (item != 2)
                    {
                        item = -1;
                        break;
                    }
                    // Each pair gives a name and then a value, each converted with its own format
                    // code. Example: code 0 with one pair gives para[1]="0", para[2]="1",
                    // para[3]=name, para[4]=value, and a return of 5.
                    for (j = 0; j < 2; j++)
                    {
                        a = mmsg.next;
                        item = HSMS.D_GetItemExt(ref mmsg, a, ptr, buf_size);
                        if (item < 0)
                        {
                            break;
                        }
                        para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, a);
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            // The return tests item, not result, so success is decided by the reads in the
            // parameter loop.
            return (item < 0) ? item : n;
        }

        /// <summary>
        /// 解碼 S2F44 訊息。
        /// 其原始格式為:　{ {PPDEF, PPGROUP, {{PPGROUP, PPDEF, PPMODEL}*} }+ }
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static int decode_msg_s2f44(ref DSHMSG mmsg, string[] para)
        {
            int result =  -1;
            int count;
            int n = 1;
            int buf_size = 512;
            int a = 0;
            int i;
            int j;
            // ppbytes receives the first element of the outer pair as a single value.
            int ppbytes = 0;
            IntPtr ptr = Marshal.AllocCoTaskMem(buf_size);

            while (true)
            {
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count != 2)
                {
                    break;
                }
                count = HSMS.D_GetItem(ref mmsg, mmsg.next, ref ppbytes, 1);
                if (count < 0)
                {
                    break;
                }
                para[n++] = ppbytes.ToString();
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                para[n++] = count.ToString();
                // result becomes 0 only after both header reads succeed, so an empty group list
                // returns n while an earlier failure returns -1.
                result = 0;
                for (i = 0; i < count; i++)
                {
                    result = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    // Each group must be a three-element list: two scalar values followed by a
                    // nested list.
                    if (result != 3)
                    {
                        result = -1;
                        break;
                    }
                    a = mmsg.next;
                    result = HSMS.D_GetItemExt(ref mmsg, a, ptr, buf_size);
                    if (result < 0)
                    {
                        break;
                    }
                    para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr,a);
                    a = mmsg.next;
                    result = HSMS.D_GetItemExt(ref mmsg, a, ptr, buf_size);
                    if (result < 0)
                    {
                        break;
                    }
                    para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, a);
                    // The third element's header gives o_count, which is stored before its values
                    // so the variable-length part can be walked. Example: ppbytes 0 with one group
                    // of two scalars and an inner list of 2 gives para[1]="0", para[2]="1",
                    // para[3], para[4], para[5]="2", para[6], para[7], and a return of 8.
                    result = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    if (result < 0)
                    {
                        break;
                    }
                    Int32 o_count = result;
                    para[n++] = o_count.ToString();
                    for (j = 0; j < o_count; j++)
                    {
                        a = mmsg.next;
                        result = HSMS.D_GetItemExt(ref mmsg, a, ptr, buf_size);
                        if (result < 0)
                        {
                            break;
                        }
                        para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr,a);
                    }
                    // A break inside the inner loop leaves only that loop; this check carries the
                    // failure out of the group loop as well.
                    if (result < 0)
                    {
                        break;
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory
            return (result < 0) ? result : n;
        }

        /// <summary>
        /// 解碼 S2F46 訊息。
        /// 其原始格式為:　{ {PPDEF, PPGROUP, { {PPGROUP, PPDEF, (RSP1 | PPDATA)}* }n }+ }
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static int decode_msg_s2f46(ref DSHMSG mmsg, string[] para)
        {
            int ret =  -1;
            int count;
            int x = 1;
            int bfsize = 512;
            int k = 0;
            int ppbyte = 0;
            IntPtr ptr = Marshal.AllocCoTaskMem(bfsize);

            while (true)
            {
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count != 2)
                {
                    break;
                }
                count = HSMS.D_GetItem(ref mmsg, mmsg.next, ref ppbyte, 1);
                if (count < 0)
                {
                    break;
                }
                para[x++] = ppbyte.ToString();
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                para[x++] = count.ToString();
                ret = 0;
                for (int i = 0; i < count; i++)
                {
                    // As in decode_msg_s2f44, each group must be three elements: two scalars then
                    // a list.
                    ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    if (ret != 3)
                    {
                        ret = -1;
                        break;
                    }
                    k = mmsg.next;
                    ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                    if (ret < 0)
                    {
                        break;
                    }
                    para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                    k = mmsg.next;
                    ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                    if (ret < 0)
                    {
                        break;
                    }
                    para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                    ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    if (ret < 0)
                    {
                        break;
                    }
                    // The third element of each group may only be empty or a pair; any other size
                    // fails with -1.
                    if ((ret != 0) && (ret != 2))
                    {
                        ret = -1;
                        break;
                    }
                    int o_count = ret;
                    // o_count >> 1 maps 0 to "0" and 2 to "1", so para records whether the
                    // optional pair is present rather than its raw size. When the flag is "1", the
                    // next two slots hold the pair's values.
                    para[x++] = (o_count >> 1).ToString();
                    // When o_count is 0 the loop does nothing, and the group ends after its two
                    // scalar values and the "0" flag.
                    for (int j = 0; j < o_count; j++)
                    {
                        k = mmsg.next;
                        ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                        if (ret < 0)
                        {
                            break;
                        }
                        para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                    }

                    if (ret < 0)
                    {
                        break;
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory
            return (ret < 0) ? ret : x;
        }

        /// <summary>
        /// 解碼 S2F48 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static int decode_msg_s2f48(ref DSHMSG mmsg, string[] para)
        {
            int ret =  -1;
            int count;
            int x = 1;
            // A 4096-byte buffer shared by every value at every level of this message.
            int bfsize = 4096;
            int k = 0;
            int n;
            IntPtr ptr = Marshal.AllocCoTaskMem(bfsize);

            while (true)
            {
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                para[x++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    // Each entry must be a two-element list; when it is not, the entry loop ends
                    // with ret unchanged.
                    n = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    if (n != 2)
                    {
                        break;
                    }
                    k = mmsg.next;
                    ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                    if (ret < 0)
                    {
                        break;
                    }
                    para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                    // The second element of each entry is a list header whose size decides whether
                    // the detail block follows.
                    ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    if (ret < 0)
                    {
                        break;
                    }
                    // The detail list may only be empty or have four elements; any other size
                    // fails with -1.
                    if ((ret != 0) && (ret != 4))
                    {
                        ret = -1;
                        break;
                    }
                    // ret / 4 turns 0 into 0 and 4 into 1, and the result is stored as a presence
                    // flag for the four-element block.
                    n = ret / 4;
                    para[x++] = n.ToString();
                    if (ret == 4)
                    {
                        // Of the four elements, the first three are scalar values and the fourth
                        // is a list that is handled next.
                        for (int j = 0; j < 3; j++)
                        {
                            k = mmsg.next;
                            ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                            if (ret < 0)
                            {
                                break;
                            }
                            para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                        }
                        if (ret < 0)
                        {
                            break;
                        }
                        ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                        if (ret < 0)
                        {
                            break;
                        }
                        // n is reused for the size of that fourth list, each element of which must
                        // be a three-value list. Example: one entry with a full block holding one
                        // triple gives para[1]="1", para[2]=first value, para[3]="1", para[4] to
                        // para[6], para[7]="1", para[8] to para[10], and a return of 11.
                        n = ret;
                        para[x++] = n.ToString();
                        for (int j = 0; j < n; j++)
                        {
                            ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                            if (ret != 3)
                            {
                                ret = -1;
                                break;
                            }
                            for (int l = 0; l < 3; l++)
                            {
                                k = mmsg.next;
                                ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                                if (ret < 0)
                                {
                                    break;
                                }
                                para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                            }
                        }
                        if (ret < 0)
                        {
                            break;
                        }
                    }
                    // This carries any failure from the nested loops out of the entry loop, so the
                    // buffer is freed and the negative value is returned.
                    if (ret < 0)
                    {
                        break;
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory
            return (ret < 0) ? ret : x;
        }

        /// <summary>
        /// 解碼 S3Fx rsp 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回負值，解碼錯誤。
        /// </returns>

        public static int decode_msg_s3fx_rsp(ref DSHMSG mmsg, string[] para)
        {
            Int32 x = 1;
            // The whole body uses the shared acknowledge-plus-error-list layout. Writing starts at
            // slot 1, and f = 0 keeps the acknowledge value numeric.
            return decode_obj_err_info(ref mmsg, para, ref x, 0);
        }

        /// <summary>
        /// 解碼 S3F28 訊息。
        /// 其原始格式為:　{ { OBJSPEC, { {OBJTYPE, RESULT}n }m }+ }
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static int decode_msg_s3f28_rsp(ref DSHMSG mmsg, string[] para)
        {
            int ret =  -1;
            int count;
            int bfsize = 512;
            int a = 0;
            int n = 1;
            // b receives the first element of the outer pair as a single value.
            int b = 0;
            IntPtr ptr = Marshal.AllocCoTaskMem(bfsize);

            while (true)
            {
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count != 2)
                {
                    break;
                }
                count = HSMS.D_GetItem(ref mmsg, mmsg.next, ref b, 1);
                if (count < 0)
                {
                    break;
                }
                para[n++] = b.ToString();
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                // ret becomes 0 only after both headers are read, so an empty entry list returns
                // n.
                ret = 0;
                para[n++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    // Each entry must be a three-element list, and its three values are converted
                    // by their own format codes. Example: b=0 with one entry gives para[1]="0",
                    // para[2]="1", para[3] to para[5], and a return of 6.
                    if (ret != 3)
                    {
                        ret = -1;
                        break;
                    }
                    for (int j = 0; j < 3; j++)
                    {
                        a = mmsg.next;
                        ret = HSMS.D_GetItemExt(ref mmsg, a, ptr, bfsize);
                        if (ret < 0)
                        {
                            break;
                        }
                        para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, a);
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory
            return (ret < 0) ? ret : n;
        }

        /// <summary>
        /// 解碼 S5F6 訊息。
        /// 其原始格式為:　{ { ALID, ALTXT, ALED }n }+ }
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static int decode_msg_s5f6_rsp(ref DSHMSG mmsg, string[] para)
        {
            int ret =  -1;
            int count;
            int x = 1;
            // One 4096-byte buffer is reused for all three values of every entry.
            int bfsize = 4096;
            int k = 0;
            IntPtr ptr = Marshal.AllocCoTaskMem(bfsize);

            while (true)
            {
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                // An empty outer list succeeds here and returns 2.
                ret = 0;
                para[x++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    ret = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    // Each entry must be a three-element list. Example: two entries give
                    // para[1]="2", six strings in para[2] to para[7], and a return of 8.
                    if (ret != 3)
                    {
                        ret = -1;
                        break;
                    }
                    for (int j = 0; j < 3; j++)
                    {
                        k = mmsg.next;
                        ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                        if (ret < 0)
                        {
                            break;
                        }
                        para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                    }
                    // This carries a failed value read out of the entry loop so that the negative
                    // ret is returned.
                    if (ret < 0)
                    {
                        break;
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory
            return (ret < 0) ? ret : x;
        }

        /// <summary>
        /// 解碼 S6F16 訊息。
        /// 其原始格式為:　{ CEED, CEID, RPTN, {RPTID, {V}n }n }
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static int decode_msg_s6f16_rsp(ref DSHMSG mmsg, string[] para)
        {
            Int32 ret = 0;
            Int32 x = 1;

            // The event content is decoded as a whole by DshCeContent rather than item by item as
            // in the other methods.
            ZalvaLin.DshCeContent a = new ZalvaLin.DshCeContent();
            int temp_func = mmsg.function;
            // function is switched to 11 only for the call to decode and restored right after it,
            // so the caller's mmsg keeps its own function number afterwards.
            mmsg.function = 11;
            ret = a.decode(ref mmsg);
            mmsg.function = temp_func;
            if (ret == 0)
            {
                // The layout is ceid, then the name from a DshCE built on that ceid, then the
                // report count, followed by the reports.
                para[x++] = a.ceid.ToString();
                ZalvaLin.DshCE b = new ZalvaLin.DshCE(a.ceid);
                para[x++] = b.name;
                para[x++] = a.count.ToString();
                for (int i = 0; i < a.count; i++)
                {
                    // set_report appends each report's entries at x and advances x by ref, so the
                    // reports follow one another with no gap.
                    s6f11_proc.set_report(a.rp_list[i], para,ref x);
                }
                // Both helper objects are disposed only after all their strings have been copied
                // into para.
                a.Dispose();
                b.Dispose();
            }
            else
            {
                return -1;
            }
            return x;
        }

        /// <summary>
        /// 解碼 S6F20 訊息。
        /// 其原始格式為:　V:ACKA
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>
        public static int decode_msg_s6f20_rsp(ref DSHMSG mmsg, string[] para)
        {
            Int32 result =  -1;
            Int32 i = 1;
            int buf_size = 4096;

            IntPtr ptr = Marshal.AllocCoTaskMem(buf_size);

            while (true)
            {
                // The top-level list count is stored first, then each element is appended by
                // set_v_val.
                int count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                para[i++] = count.ToString();
                for (int n = 0; n < count; n++)
                {
                    // set_v_val appends either one value or a whole nested list, and moves i past
                    // what it wrote.
                    result = set_v_val(ref mmsg, para,ref i);
                    if (result < 0)
                    {
                        break;
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory

            return (result < 0) ? result : i;
        }

        /// <summary>
        /// Recursive helper that appends the next item of mmsg to para at x. A plain value takes
        /// one slot; a list writes a count/marker/count header followed by each of its children,
        /// walked by further calls.
        /// </summary>
        static Int32 set_v_val(ref DSHMSG mmsg, string[] para,ref Int32 x)
        {
            int bfsize = 4096;
            int k = 0;
            // Each call, including each recursive call, allocates and frees its own 4096-byte
            // buffer, so a child's read never overwrites data its parent still holds.
            IntPtr ptr = Marshal.AllocCoTaskMem(bfsize);
            Int32 ret = 0;
            // The format code is captured before the read, because the read moves mmsg on to the
            // following item.
            k = mmsg.next;

            while (true)
            {
                ret = HSMS.D_GetItemExt(ref mmsg, k, ptr, bfsize);
                if (ret < 0)
                {
                    break;
                }
                // A non-list item becomes a single string converted according to its format code.
                if (k != 0)
                {
                    para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                }
                else
                {
                    // For a list (format 0) the element count is written, then MULTI_VAL, then the
                    // count again, and each child follows through a recursive call. Example: a
                    // list of two numbers writes "2", MULTI_VAL, "2", then the two numbers' text.
                    para[x++] = ret.ToString();
                    para[x++] = class_control_constant.MULTI_VAL;
                    para[x++] = ret.ToString();
                    int count = ret;
                    for (int i = 0; i < count; i++)
                    {
                        ret = set_v_val(ref mmsg, para, ref x);
                        if (ret < 0)
                        {
                            break;
                        }
                    }
                    if (ret < 0)
                    {
                        break;
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory
            // The updated index x is returned, so the caller continues writing right after this
            // item.
            return x;
        }

        /// <summary>
        /// 解碼 S7F6 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回負值，解碼錯誤。
        /// </returns>

        public static Int32 decode_msg_s7f6_rsp(ref DSHMSG mmsg, string[] para)
        {
            int ret = 0;

            // DshPP decodes the whole body, and this method only copies its ppid and ppbody
            // fields.
            ZalvaLin.DshPP pp = new ZalvaLin.DshPP();

            ret = pp.decode(ref mmsg);
            if (ret >= 0)
            {
                para[1] = pp.ppid;
                para[2] = pp.ppbody;
                // A fixed 3 is returned because only para[1] and para[2] are used. A negative
                // decode result is returned unchanged and para is left untouched.
                ret = 3;
            }
            return ret;
        }

        /// <summary>
        /// 解碼 S7F26 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回負值，解碼錯誤。
        /// </returns>
        public static Int32 decode_msg_s7f26_rsp(ref DSHMSG mmsg, string[] para)
        {
            int ret = 0;
            ZalvaLin.DshFPP fpp = new ZalvaLin.DshFPP();
            ret = fpp.decode(ref mmsg);
            if (ret >= 0)
            {
                // put_hist_para fills para from the decoded object, and its result becomes this
                // method's return value. An empty string is passed as its third argument.
                ret = lib_fpp.put_hist_para(fpp, para, "");
            }
            return ret;
        }

        /// <summary>
        /// 解碼 S7F20 訊息。
        /// 其原始格式為:　{{PPID}*}
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 0，解碼錯誤。
        /// </returns>

        public static Int32 decode_msg_s7f20_rsp(ref DSHMSG mmsg, string[] para)
        {
            // x starts at 0 so that a decode failure returns 0, unlike most decoders here, which
            // report failure with a negative value.
            Int32 x = 0;

            ZalvaLin.class_s7_ppid_list inf = new ZalvaLin.class_s7_ppid_list();
            // para[0] is filled with the result of get_dtime before decoding, so it is set whether
            // or not decoding succeeds.
            para[0] = mon_hist.get_dtime();
            if (inf.decode(ref mmsg) >= 0)
            {
                para[1] = inf.count.ToString();
                // x jumps to 2 because para[0] and para[1] are already used. Example: two ids give
                // para[1]="2", para[2], para[3], and a return of 4.
                x = 2;
                for (int i = 0; i < inf.count; i++)
                {
                    para[x++] = inf.id_list[i];
                }
            }
            return x;
        }

        /// <summary>
        /// 解碼 S14F10 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static Int32 decode_msg_s14f10_rsp(ref DSHMSG mmsg, string[] para)
        {
            ZalvaLin.class_decode_s14f10 inf = new ZalvaLin.class_decode_s14f10();
            int err_count;

            int result = inf.decode(ref mmsg);
            // Any negative decode result becomes -1, and para is left untouched.
            if (result < 0) return -1;
 
            int n = 1;
            // The layout is cjid, objack, error count, then one code/text pair per error. Example:
            // one error gives para[1] to para[5] and a return of 6.
            para[n++] = inf.cj_class.cjid;
            para[n++] = inf.objack.ToString();
            err_count = inf.err_count;
            para[n++] = err_count.ToString();
            for(int i=0; i<err_count; i++)
            {
                para[n++] = inf.err_list[i].errcode.ToString();
                para[n++] = inf.err_list[i].errtext;

            }
            // The decoder is disposed only after its strings have been copied.
            inf.Dispose();
            return n;

        }

        /// <summary>
        /// 解碼 S14F12 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static Int32 decode_msg_s14f12_rsp(ref DSHMSG mmsg, string[] para)
        {
            ZalvaLin.class_decode_s14f12 inf = new ZalvaLin.class_decode_s14f12();
            int err_count;

            int result = inf.decode(ref mmsg);
            // A failed decode returns -1 before para is touched.
            if (result < 0) return -1;

            int n = 1;
            // The same slot layout as decode_msg_s14f10_rsp: cjid, objack, error count, then pairs
            // of code and text.
            para[n++] = inf.cj_class.cjid;
            para[n++] = inf.objack.ToString();
            err_count = inf.err_count;
            para[n++] = err_count.ToString();
            for (int i = 0; i < err_count; i++)
            {
                para[n++] = inf.err_list[i].errcode.ToString();
                para[n++] = inf.err_list[i].errtext;

            }
            inf.Dispose();
            return n;
        }

        /// <summary>
        /// 解碼 OBJTYPE 與 RESULT 訊息的共用副程式。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <param name="x">para 字串陣列參數使用編號。</param>
        /// <param name="f">若不等於 0，則表示 binary 而非 u1。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數；否則，傳回負值。
        /// </returns>

        public static int decode_obj_err_info(ref DSHMSG mmsg, string[] para, ref Int32 x, int f)
        {
            // result stays -1 until both header reads succeed, so any shape mismatch before the
            // error list is reported as failure.
            int result = -1;
            int count;
            Int32 bytes = 512;
            Int32 k = 0;
            int j = 0;
            IntPtr ptr = Marshal.AllocCoTaskMem(bytes);
            while (true)
            {
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                // The block must be a two-element list: an acknowledge value followed by an error
                // list.
                if (count != 2)
                {
                    break;
                }
                // The acknowledge value is read as a single element into the int j.
                count = HSMS.D_GetItem(ref mmsg, mmsg.next, ref j, 1);
                if (count < 0)
                {
                    break;
                }
                // f selects the rendering: 0 stores the number, while any other value stores
                // "false" for 0 and "true" for anything else.
                if (f == 0)
                {
                    para[x++] = j.ToString();
                }
                else
                {
                    if (j == 0)
                    {
                        para[x++] = "false";
                    }
                    else
                    {
                        para[x++] = "true";
                    }
                }
                count = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (count < 0)
                {
                    break;
                }
                result = 0;
                // The error count is stored, followed by a code and text for each error.
                para[x++] = count.ToString();
                for (int i = 0; i < count; i++)
                {
                    result = HSMS.D_GetItemExt(ref mmsg, 0, (IntPtr)0, 0);
                    // Each error entry must be a two-element list; any other size sets result to
                    // -1.
                    if (result != 2)
                    {
                        result = -1;
                        break;
                    }
                    for (int n = 0; n < 2; n++)
                    {
                        k = mmsg.next;
                        result = HSMS.D_GetItemExt(ref mmsg, k, ptr, bytes);
                        if (result < 0)
                        {
                            break;
                        }
                        para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                    }
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory
            // The caller's x is returned after appending, so callers that already wrote leading
            // values get the total count. Example: called with x=2, acknowledge 0 and one error,
            // it writes para[2]="0", para[3]="1", para[4], para[5] and returns 6.
            return (result < 0) ? result : x;
        }

        /// <summary>
        /// 解碼 S15F8 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static int decode_msg_s15f8_rsp(ref DSHMSG mmsg, string[] para)
        {
            int x = 1;
            int result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
            // The reply must be a two-element list; otherwise -1 is returned before any buffer is
            // allocated.
            if (result != 2) return -1;
            int k = mmsg.next;
            // An 8-byte buffer for the first element, with the same size passed to the read.
            IntPtr ptr = Marshal.AllocCoTaskMem(8);
            result = HSMS.D_GetItemExt(ref mmsg, k, ptr, 8);
            // The value is stored and the acknowledge/error block decoded only when the read
            // returns 1; the method returns x in both cases.
            if (result == 1)
            {
                para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                result = decode_obj_err_info(ref mmsg, para, ref x, 0);
            }
            Marshal.FreeCoTaskMem(ptr);
            return x;
        }

        /// <summary>
        /// 解碼 S15F10 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>

        public static int decode_msg_s15f10_rsp(ref DSHMSG mmsg, string[] para)
        {
            Int32 x = 1;

            int result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
            // The reply must be a three-element list: two values followed by the acknowledge/error
            // block.
            if (result != 3) return -1;
            int k;
            IntPtr ptr = Marshal.AllocCoTaskMem(512);
            while (true)
            {
                // The two leading values each take one slot and are converted by their own format
                // codes.
                for (int i = 0; i < 2; i++)
                {
                    k = mmsg.next;
                    result = HSMS.D_GetItemExt(ref mmsg, k, ptr, 512);
                    if (result < 0)
                    {
                        break;
                    }
                    para[x++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                }
                if (result < 0)
                {
                    break;
                }
                // The block is decoded by decode_obj_err_info, which advances x by ref; x is what
                // the method returns.
                result = decode_obj_err_info(ref mmsg, para, ref x, 0);
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return (x);
        }

        /// <summary>
        /// 解碼 S15F18 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1)，解碼錯誤。
        /// </returns>
        public static int decode_msg_s15f18_rsp(ref DSHMSG mmsg, string[] para)
        {
            Int32 x = 1;
            Int32 q_count;
            Int32 n;
            Int32 m;
            Int32 i;
            Int32 j;

            ZalvaLin.class_decode_s15f18 class_s15f18 = new ZalvaLin.class_decode_s15f18();

            int result = class_s15f18.decode(ref mmsg);
            // A negative decode result becomes -1, and para is left untouched.
            if (result < 0) return -1;

            // q_count decides which optional parts follow: rcpbody is written only when it is at
            // least 2, and the section list only when it is at least 3.
            q_count = class_s15f18.rsp_class.q_count;
            para[x++] = q_count.ToString();

            // r_count entries follow, each written as a section name, an attribute count, then
            // name/value pairs.
            m = class_s15f18.rsp_class.r_count;
            para[x++] = m.ToString();

            for (i = 0; i < m; i++)
            {
                para[x++] = class_s15f18.rsp_class.m_secnm.secnm;
                n = class_s15f18.rsp_class.m_secnm.attr_count;
                para[x++] = n.ToString();
                for (j = 0; j < n; j++)
                {
                    para[x++] = class_s15f18.rsp_class.m_secnm.attr_list[j].name;
                    // Each attribute value is rendered from its stored pointer using its stored
                    // format code, the same way message items are rendered elsewhere in this
                    // class.
                    para[x++] = ZalvaLin.DshLib.ptr_to_string(class_s15f18.rsp_class.m_secnm.attr_list[j].value, class_s15f18.rsp_class.m_secnm.attr_list[j].format);
                }
            }
            if (q_count >= 2)
            {
                para[x++] = class_s15f18.rsp_class.rcpbody;
            }

            if (q_count >= 3)
            {
                n = class_s15f18.rsp_class.s_count;
                para[x++] = n.ToString();

                for (i = 0; i < n; i++)
                {
                    para[x++] = class_s15f18.rsp_class.secnm_list[i].secnm;
                    m = class_s15f18.rsp_class.secnm_list[i].attr_count;
                    para[x++] = m.ToString();
                    for (j = 0; j < m; j++)
                    {
                        para[x++] = class_s15f18.rsp_class.secnm_list[i].attr_list[j].name;
                        para[x++] = ZalvaLin.DshLib.ptr_to_string(class_s15f18.rsp_class.secnm_list[i].attr_list[j].value, class_s15f18.rsp_class.secnm_list[i].attr_list[j].format);
                    }
                }
            }

            // rmack and the error list are always appended last. Example: q_count 1, r_count 0,
            // rmack 0 and no errors give para[1]="1", para[2]="0", para[3]="0", para[4]="0", and a
            // return of 5.
            para[x++] = class_s15f18.rsp_class.rmack.ToString();

            n = class_s15f18.rsp_class.err_count;
            para[x++] = n.ToString();
            for (i = 0; i < n; i++)
            {
                para[x++] = class_s15f18.rsp_class.err_list[i].errcode.ToString();
                para[x++] = class_s15f18.rsp_class.err_list[i].errtext;
            }
            class_s15f18.Dispose();
            return (x);
        }

        /// <summary>
        /// 解碼 S16Fx 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1) 或 0，解碼錯誤。
        /// </returns>

        public static int decode_msg_s16fx_rsp(ref DSHMSG mmsg, string[] para)
        {
            int n = 1;
            int result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
            // The reply must be a two-element list: one leading value followed by the
            // acknowledge/error block.
            if (result != 2) return -1;
            int k;
            IntPtr ptr = Marshal.AllocCoTaskMem(512);
            while (true)
            {
                k = mmsg.next;
                result = HSMS.D_GetItemExt(ref mmsg, k, ptr, 512);
                if (result < 0)
                {
                    break;
                }
                para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                // f = 1 renders the acknowledge value as "true" or "false" instead of a number.
                result = decode_obj_err_info(ref mmsg, para, ref n, 1);
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            // Failure here returns 0, not a negative value.
            return (result < 0) ? 0 : n;
        }

        /// <summary>
        /// 解碼 S16 MULTI 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 (-1) 或 0，解碼錯誤。
        /// </returns>

        public static int decode_msg_s16multi_rsp(ref DSHMSG mmsg, string[] para)
        {
            int n = 1;
            // The reply must be a two-element list: a list of values followed by the
            // acknowledge/error block.
            int result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
            if (result != 2) return -1;
            int k;
            IntPtr ptr = Marshal.AllocCoTaskMem(512);

            while (true)
            {
                result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (result < 0)
                {
                    break;
                }
                // The count of leading values is stored before the values themselves.
                para[n++] = result.ToString();
                int count = result;
                for (int i = 0; i < count; i++)
                {
                    k = mmsg.next;
                    result = HSMS.D_GetItemExt(ref mmsg, k, ptr, 512);
                    if (result < 0)
                    {
                        break;
                    }
                    para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                }
                if (result < 0)
                {
                    break;
                }
                // f = 1, so the acknowledge value is stored as "true" or "false".
                result = decode_obj_err_info(ref mmsg, para, ref n, 1);
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return (result < 0) ? 0 : n;
        }

        /// <summary>
        /// 解碼 S16F20 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 0，解碼錯誤。
        /// </returns>

        public static int decode_msg_s16f20_rsp(ref DSHMSG mmsg, string[] para)
        {
            Int32 n = 1;
            Int32 result;
            Int32 k;
            IntPtr ptr = Marshal.AllocCoTaskMem(512);

            while (true)
            {
                // The outer count is the number of two-value entries.
                result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (result < 0)
                {
                    break;
                }
                para[n++] = result.ToString();
                int count = result;
                for (int i = 0; i < count; i++)
                {
                    result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                    // Each entry must be a two-element list; otherwise the loop ends early.
                    if (result != 2)
                    {
                        break;
                    }
                    k = mmsg.next;
                    result = HSMS.D_GetItemExt(ref mmsg, k, ptr, 512);
                    if (result < 0)
                    {
                        break;
                    }
                    // Both values of each entry are converted by their own format codes. Example:
                    // one entry gives para[1]="1", para[2], para[3], and a return of 4.
                    para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                    k = mmsg.next;
                    result = HSMS.D_GetItemExt(ref mmsg, k, ptr, 512);
                    if (result < 0)
                    {
                        break;
                    }
                    para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, k);
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            // Failure returns 0, matching the other S16 decoders in this class.
            return (result < 0) ? 0 : n;
        }

        /// <summary>
        /// 解碼 S16F28 訊息。
        /// 其原始格式為: {PDER, {{CPNAME, CPVAL}n }}
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回 0，解碼錯誤。
        /// </returns>

        public static int decode_msg_s16f28_rsp(ref DSHMSG mmsg, string[] para)
        {
            int n = 1;
            int result;
            int a;
            IntPtr ptr = Marshal.AllocCoTaskMem(512);

            while (true)
            {
                result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                // The reply must be a two-element list; any other shape becomes a failure and a
                // return of 0.
                if (result != 2)
                {
                    result = -1;
                    break;
                }
                a = mmsg.next;
                result = HSMS.D_GetItemExt(ref mmsg, a, ptr, 512);
                if (result < 0)
                {
                    break;
                }
                // The first element takes one slot and is converted by its own format code.
                para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, a);
                result = HSMS.D_GetItem(ref mmsg, 0, (IntPtr)0, 0);
                if (result < 0)
                {
                    result = -1;
                    break;
                }
                // An empty second list stores "0". Otherwise "1" is stored and exactly two values
                // are read, whatever count the header reported. Example: a non-empty list gives
                // para[1], para[2]="1", para[3], para[4], and a return of 5.
                if (result == 0)
                {
                    para[n++] = result.ToString();
                }
                else
                {
                    para[n++] = "1";
                    a = mmsg.next;
                    result = HSMS.D_GetItemExt(ref mmsg, a, ptr, 512);
                    if (result < 0)
                    {
                        break;
                    }
                    para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, a);
                    a = mmsg.next;
                    result = HSMS.D_GetItemExt(ref mmsg, a, ptr, 512);
                    if (result < 0)
                    {
                        break;
                    }
                    para[n++] = ZalvaLin.DshLib.ptr_to_string(ptr, a);
                }
                break;
            }
            Marshal.FreeCoTaskMem(ptr);
            return (result < 0) ? 0 : n;
        }

        /// <summary>
        /// 解碼 S7 PPBODY 訊息。
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回負值，解碼錯誤。
        /// </returns>

        public static int decode_pp_rsp(ref DSHMSG mmsg, string[] para)
        {
            ZalvaLin.DshPP pp = new ZalvaLin.DshPP();

            // The same layout as decode_msg_s7f6_rsp: ppid in para[1], ppbody in para[2], a return
            // of 3, or the decoder's negative value unchanged.
            int ret = pp.decode(ref mmsg);
            if (ret >= 0)
            {
                para[1] = pp.ppid;
                para[2] = pp.ppbody;
                ret = 3;
            }
            return ret;
        }

        /// <summary>
        /// 解碼 S2F18 訊息。
        /// 其原始格式為:　TIME:<A>
        /// </summary>
        /// <param name="mmsg">DSHMSG 型態的訊息結構。</param>
        /// <param name="para">存放解碼出後之字串陣列參數。</param>
        /// <returns>
        /// 若解碼過程成功，則傳回 para 陣列參數中，解碼後所使用的字串個數。
        /// 否則，傳回負值，解碼錯誤。
        /// </returns>

        public static int decode_s2f18(ref DSHMSG mmsg, string[] para)
        {
            IntPtr ptr = Marshal.AllocCoTaskMem(512);
            int result = 0;
            while (true)
            {
                // The reply is a single text item read as format 16 into a 512-byte buffer.
                result = HSMS.D_GetItemExtA(ref mmsg, 16, ptr, 512);
                if (result < 0)
                {
                    break;
                }
                para[1] = Marshal.PtrToStringAnsi(ptr);
                // The method returns 2 because only para[1] is used besides the caller's slot 0; a
                // failed read returns its negative value.
                result = 2;
                break;
            }
            Marshal.FreeCoTaskMem(ptr);   // free allocated memory
            return result;
        }
    }
}
