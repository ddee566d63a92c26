/*
 * Implements the TPR exchange directly on ISerialCommand, keeping its own send and receive lists
 * instead of inheriting them. The constructor fills the lists in wire order: one outgoing target
 * number, then twelve incoming fields ending in a free-text comment. ToPacket joins "TPR" and the
 * send parameters with commas. FromPacket walks the reply field by field and requires a comma
 * after each one. It stops early when the response code reports an error, rejects leftover bytes
 * on success, and then marks the response finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class TPR_Command : ISerialCommand
    {
        #region Sender member

        /// <summary>
        /// パラメーター格納(送信)
        /// </summary>
        private readonly IList<ISerialCommandParameter> na;

        /// <summary>
        /// パラメーター格納(受信)
        /// </summary>
        private readonly IList<ISerialCommandParameter> nb;

        /// <summary>
        ///     応答終端をさす
        /// </summary>
        private bool nc;

        /// <summary>
        /// 制御コード格納(受信)
        /// </summary>
        private readonly ResponseCommandParameter nd;

        /// <summary>
        /// 測定対象番号
        /// </summary>
        private readonly IntCommandParameter ne;

        /// <summary>
        /// 測定条件(面積)
        /// </summary>
        private readonly EnumCommandParameter<TPR_MeasCondAreaEnum> nf;

        /// <summary>
        /// 測定条件(モード)
        /// </summary>
        private readonly EnumCommandParameter<TPR_MeasCondModeEnum> ng;

        /// <summary>
        /// データ属性
        /// </summary>
        private readonly EnumCommandParameter<TPR_DataAttrEnum> nh;

        /// <summary>
        /// 年
        /// </summary>
        private readonly IntCommandParameter ni;

        /// <summary>
        /// 月
        /// </summary>
        private readonly IntCommandParameter nj;

        /// <summary>
        /// 日
        /// </summary>
        private readonly IntCommandParameter nk;

        /// <summary>
        /// 時
        /// </summary>
        private readonly IntCommandParameter nl;

        /// <summary>
        /// 分
        /// </summary>
        private readonly IntCommandParameter nm;

        /// <summary>
        /// 秒
        /// </summary>
        private readonly IntCommandParameter nn;

        /// <summary>
        /// ユーザープロファイル名通知
        /// </summary>
        private readonly EnumCommandParameter<TPR_UserProfileAppPresenceEnum> no;

        /// <summary>
        /// コメント
        /// </summary>
        private readonly VariableLengthStringCommandParameter np;

        /// <summary>
        /// インスタント(TPR)コマンド
        /// </summary>
        public TPR_Command()
        {
            // Only the constructor clears this flag. Once FromPacket completes it stays true for
            // the life of the instance, and a parse that throws leaves it as it was.
            IsResponseFinished = false;

            // Both lists must exist before the first Add, because SendParams and RecvParams only
            // return these fields.
            na = new List<ISerialCommandParameter>();
            nb = new List<ISerialCommandParameter>();

            // 測定対象番号
            SendParams.Add(ne = IntCommandParameter.CreateFixedLength(5, false));
            // Each field is assigned inside its Add call, so the property read on the next line
            // already refers to the registered object. The target number gets bounds of 1 to 1000
            // here.
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = 1000;

            // 制御コード
            RecvParams.Add(nd = new ResponseCommandParameter(4));

            // 測定条件(面積)
            RecvParams.Add(nf = EnumCommandParameter<TPR_MeasCondAreaEnum>.Create());
            // Enum bounds are given as members, here SAV to MAV. Which values lie between them
            // depends on how the enum is defined.
            Recv_MeasCondArea.Min = TPR_MeasCondAreaEnum.SAV;
            Recv_MeasCondArea.Max = TPR_MeasCondAreaEnum.MAV;

            // 測定条件(モード)
            RecvParams.Add(ng = EnumCommandParameter<TPR_MeasCondModeEnum>.Create());
            Recv_MeasCondMode.Min = TPR_MeasCondModeEnum.SCI;
            Recv_MeasCondMode.Max = TPR_MeasCondModeEnum.SCISCE;

            // データ属性
            RecvParams.Add(nh = EnumCommandParameter<TPR_DataAttrEnum>.Create());
            Recv_DataAttr.Min = TPR_DataAttrEnum.REFLECTIVITY;
            Recv_DataAttr.Max = TPR_DataAttrEnum.COLORIMETRIC;

            // 年
            RecvParams.Add(ni = IntCommandParameter.CreateFixedLength(4, false));
            // The year is bounded 2000 to 2050. The month, day, hour, minute and second below get
            // calendar and clock bounds in the same way.
            Recv_Year.Min = 2000;
            Recv_Year.Max = 2050;

            // 月
            RecvParams.Add(nj = IntCommandParameter.CreateFixedLength(2, false));
            Recv_Month.Min = 1;
            Recv_Month.Max = 12;

            // 日
            RecvParams.Add(nk = IntCommandParameter.CreateFixedLength(2, false));
            // Day allows 1 to 31 for every month, because no bound here depends on another field.
            Recv_Day.Min = 1;
            Recv_Day.Max = 31;

            // 時
            RecvParams.Add(nl = IntCommandParameter.CreateFixedLength(2, false));
            Recv_Hour.Min = 0;
            Recv_Hour.Max = 23;

            // 分
            RecvParams.Add(nm = IntCommandParameter.CreateFixedLength(2, false));
            Recv_Minute.Min = 0;
            Recv_Minute.Max = 59;

            // 秒
            RecvParams.Add(nn = IntCommandParameter.CreateFixedLength(2, false));
            Recv_Second.Min = 0;
            Recv_Second.Max = 59;

            // ユーザープロファイル名通知
            RecvParams.Add(no = EnumCommandParameter<TPR_UserProfileAppPresenceEnum>.Create());
            Recv_UserProfileAppPresence.Min = TPR_UserProfileAppPresenceEnum.DEFAULT_PROFILE;
            // The comment parameter added after this must stay last. FromPacket gives a
            // VariableLengthStringCommandParameter every byte left in the packet, so any field
            // placed after it would find nothing to read.
            Recv_UserProfileAppPresence.Max = TPR_UserProfileAppPresenceEnum.USER_PROFILE;

            // コメント
            RecvParams.Add(np = new VariableLengthStringCommandParameter(11));
        }


        /// <summary>
        /// コマンド
        /// </summary>
        public string Command => "TPR";

        /// <summary>
        /// 仕様されるセパレータ
        /// </summary>
        public char Separator => ',';

        /// <summary>
        /// レスポンスの期待回数(毎回同じ回数の場合)
        /// </summary>
        public int ResponseCount => 1;

        /// <summary>
        /// パラメーター(送信)
        /// </summary>
        private IList<ISerialCommandParameter> SendParams => na;

        /// <summary>
        /// パラメーター(受信)
        /// </summary>
        private IList<ISerialCommandParameter> RecvParams => nb;

        /// <summary>
        ///     応答終端の判定，trueが終端
        /// </summary>
        public bool IsResponseFinished
        {
            get => nc;
            private set => nc = value;
        }

        /// <summary>
        /// レスポンスが配列であるかどうか
        /// </summary>
        public bool IsResponseArray => false;

        /// <summary>
        /// パラメーターを解析して、内部のデータに格納する。
        /// </summary>
        /// <param name="packet">解析対象のデータ</param>
        public void FromPacket(byte[] packet)
        {
            // idx is the read position in packet. error records whether the response code reported
            // an error, and it stays false if parsing never reaches that code.
            var idx = 0;
            var length = packet.Length;
            var error = false;

            foreach (var param in RecvParams)
            {
                // Running out of bytes is fatal for every field except the trailing comment, which
                // may be empty. When idx equals length, the comment is parsed with a length of
                // zero; when idx is past length, this still throws.
                if (idx >= length)
                {
                    // やばい
                    // エラーの時はやばくない
                    // 最後の可変長のときは(配列の最大許容範囲を超えるので)やばくない
                    //     配列を確保したものの、実際に領域内を読むときに超えるときはやばい
                    if (!(param is VariableLengthStringCommandParameter) ||
                        (param is VariableLengthStringCommandParameter && idx > length))
                    {
                        throw new WelrevelSensorException(string.Format("{0} receive parameter is null [{1}]",
                            Command, packet));
                    }
                }

                // A fixed field ends at the next comma. For example, with packet "A1,22" and idx
                // 0, the length is 2.
                var length_of_command = LengthOfNextCommand(packet, idx, Separator);
                if (param is VariableLengthStringCommandParameter)
                {
                    // The comment takes all remaining bytes, commas included, so a comma inside
                    // the comment is not treated as a separator.
                    length_of_command = length - idx;
                }

                // The parameter returns the position just after what it consumed. If bytes remain,
                // the next one must be the separator, which is then skipped.
                idx = param.FromPacket(packet, idx, length_of_command);
                if (idx < length)
                {
                    if (packet[idx] != Separator)
                    {
                        throw new WelrevelSensorException(string.Format("{0} receive parameter is null [{1}]",
                            Command, packet));
                    }

                    idx++;
                }

                // Once the response code reports an error, the later fields are never passed their
                // part of the packet.
                if (param is ResponseCommandParameter)
                {
                    var responseCode = param as ResponseCommandParameter;

                    error = responseCode.IsError;
                    if (responseCode.IsError)
                    {
                        break;
                    }
                }
            }

            // Leftover bytes are rejected only when no error was reported, since an error reply
            // stops parsing before the end of the packet.
            ErrorHandling(error, idx, length, packet);
            // This line is reached only when nothing above threw.
            IsResponseFinished = true; // response had been finished
        }

        /// <summary>
        /// 次の引数までの長さを取得する、なければ、packet全体の長さ
        /// </summary>
        /// <param name="packet">解析対象のデータ</param>
        /// <param name="from">解析開始位置</param>
        /// <param name="separator">解析するセパレータ</param>
        /// <returns>次の引数までの長さ</returns>
        private int LengthOfNextCommand(byte[] packet, int from, char separator)
        {
            // Array.IndexOf returns -1 when no separator follows from, including when from equals
            // the packet length, so the last field runs to the end.
            var index = Array.IndexOf(packet, (byte) separator, from);

            if (index >= 0)
            {
                return index - from;
            }

            return packet.Length - from;
        }

        /// <summary>
        /// まだデータを受信したか
        /// </summary>
        /// <param name="idx">処理したパケットの数</param>
        /// <param name="packetLength">パケットの長さ</param>
        /// <returns>trueの場合、まだデータがある</returns>
        private bool IsAnotherCommandReceived(int idx, int packetLength)
        {
            // idx equal to packetLength means every byte was consumed.
            return idx < packetLength;
        }

        /// <summary>
        /// TPR固有のエラーハンドリング
        /// </summary>
        /// <param name="isError">通信中に発生したエラー状態。</param>
        /// <param name="idx">パケットのインデックス。</param>
        /// <param name="packetLength">パケットの長さ。</param>
        /// <param name="packet">パケット。</param>
        private void ErrorHandling(bool isError, int idx, int packetLength, byte[] packet)
        {
            if (!isError && IsAnotherCommandReceived(idx, packetLength))
            {
                // This exception type differs from the WelrevelSensorException thrown while
                // parsing and marks bytes left over after the last field.
                throw new ReceivedDataEndFuncSensorException(
                    string.Format("Unexpectedly data remained {0} [{1}]", Command, packet));
            }
        }

        /// <summary>
        /// The reply is never an array (ResponseCount is 1), so element i is the whole packet.
        /// </summary>
        public void FromPacket(byte[] packet, int i) => FromPacket(packet);

        /// <summary>
        /// パラメーターをパケットの形にする
        /// </summary>
        /// <returns>パケット</returns>
        public virtual byte[] ToPacket()
        {
            // The command name is always the first element, so args is never empty and the size
            // computed in CombineToPacket cannot go negative.
            var args = new List<byte[]> {Encoding.ASCII.GetBytes(Command)};
            foreach (var p in SendParams)
            {
                // Send parameters follow in list order, and here the list holds only the target
                // number.
                args.Add(p.ToPacket());
            }

            return CombineToPacket(args, Separator);
        }

        /// <summary>
        /// Listで与えられたパケットのセパレータ(Command,Separator,Command,Separator/.../Command)の形に結合する
        /// </summary>
        /// <param name="args">パケットのリスト</param>
        /// <param name="separator">セパレータ</param>
        /// <returns>パケット</returns>
        private static byte[] CombineToPacket(List<byte[]> args, char separator)
        {
            // Each element is counted with one separator and the surplus separator is removed. For
            // "TPR" and a five-byte argument, the size is (4 + 6) - 1 = 9.
            var packet = new byte[args.Sum(c => c.Length + 1) - 1];
            var idx = 0;
            foreach (var arg in args)
            {
                // A separator goes before every element except the first, so the packet neither
                // starts nor ends with one.
                if (idx != 0)
                {
                    packet[idx] = (byte) separator;
                    idx++;
                }

                arg.CopyTo(packet, idx);
                idx += arg.Length;
            }

            return packet;
        }

        /// <summary>
        /// 識別子
        /// </summary>
        public string Id => "TPR";



        /// <summary>
        /// 補足情報
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 制御コード
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => nd;

        /// <summary>
        /// 測定対象番号
        /// </summary>
        public IntCommandParameter Send_TargetNo => ne;

        /// <summary>
        /// 測定条件(面積)
        /// </summary>
        public EnumCommandParameter<TPR_MeasCondAreaEnum> Recv_MeasCondArea => nf;

        /// <summary>
        /// 測定条件(モード)
        /// </summary>
        public EnumCommandParameter<TPR_MeasCondModeEnum> Recv_MeasCondMode => ng;

        /// <summary>
        /// データ属性
        /// </summary>
        public EnumCommandParameter<TPR_DataAttrEnum> Recv_DataAttr => nh;

        /// <summary>
        /// 年
        /// </summary>
        public IntCommandParameter Recv_Year => ni;

        /// <summary>
        /// 月
        /// </summary>
        public IntCommandParameter Recv_Month => nj;

        /// <summary>
        /// 日
        /// </summary>
        public IntCommandParameter Recv_Day => nk;

        /// <summary>
        /// 時
        /// </summary>
        public IntCommandParameter Recv_Hour => nl;

        /// <summary>
        /// 分
        /// </summary>
        public IntCommandParameter Recv_Minute => nm;

        /// <summary>
        /// 秒
        /// </summary>
        public IntCommandParameter Recv_Second => nn;

        /// <summary>
        /// ユーザープロファイル名通知
        /// </summary>
        public EnumCommandParameter<TPR_UserProfileAppPresenceEnum> Recv_UserProfileAppPresence => no;

        /// <summary>
        /// コメント
        /// </summary>
        public VariableLengthStringCommandParameter Recv_Comment => np;

        #endregion
    }
}
