/*
 * Models one order template as a settings part and a trailing-stop part, each read from and
 * written back to indented tag text, with value equality used to diff order lists. FTOrder joins
 * the two parts under an Order tag and gives each instance a fresh guid that plays no part in
 * equality. FTOrderComparer passes the equality overrides on to LINQ set operations. Settings
 * compare the lot within a tolerance and their other fields exactly; the trailing-stop part
 * compares all its fields exactly.
 */
using System;
using System.Collections.Generic;

namespace ForexSpeedUp
{
    namespace FTWorkers.FTOrderClasses
    {
        public class FTOrder: IFtOrderTemplate
        {
            /// <summary>
            /// The guid is left out of Equals and GetHashCode, so orders with different guids can
            /// still be equal; UpdateGuid is the only way to change it after construction.
            /// </summary>
            public string guid { get; private set; }
            public FTOrderSettings settings;
            public FTOrderTrailingStop TrailingStop;
            public FTOrder()
            {
                settings = new FTOrderSettings();
                TrailingStop = new FTOrderTrailingStop();
                guid = Guid.NewGuid().ToString();
            }
            /// <summary>
            /// Reads the bodies of the settings and TrailingStop tags; a missing tag gives an empty
            /// body, which leaves every field of that part at its field default.
            /// </summary>
            public FTOrder(string orderInText) 
            {
                string settingsString = FTWorkers.FtUtils.GetXmlTagBody(orderInText, "settings");
                settings = new FTOrderSettings(settingsString);
                string trailingString = FTWorkers.FtUtils.GetXmlTagBody(orderInText, "TrailingStop");
                TrailingStop = new FTOrderTrailingStop(trailingString);
                guid = Guid.NewGuid().ToString();
            }
            public void UpdateGuid(string newGuid) {
                guid = newGuid;
            }
            /// <summary>
            /// Produces an Order tag holding the settings and TrailingStop blocks indented two
            /// spaces, which is the form the text constructor reads back.
            /// </summary>
            override public string ToString()
            {
                string OrderValues = $"{settings}{TrailingStop}";
                return FTWorkers.FtUtils.SerializeTagWithValues("Order", OrderValues);
            }
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                FTOrder otherOrder = obj as FTOrder;
                if (otherOrder == null)
                    return false;
                else
                    return (otherOrder.settings.Equals(this.settings) && otherOrder.TrailingStop.Equals(this.TrailingStop));
            }
            public override int GetHashCode()
            {
                // Combines the part hashes by multiplying them, so equal settings and equal
                // trailing stops give equal hashes.
                return settings.GetHashCode() * TrailingStop.GetHashCode();
            }

            /// <summary>
            /// These IFtOrderTemplate members mark the object as a single order: its order template
            /// is itself and it has no group.
            /// </summary>
            public bool IsGroupOfOrders { get => false; }
            public FTOrder OrderTemplate { get => this; }
            public GroupOfOrders GroupOfOrdersTemplate { get => null; }
        }

        /// <summary>
        /// Used with Except in the synchronizers. x must not be null, since Equals is called on it,
        /// while a null y simply returns false.
        /// </summary>
        public class FTOrderComparer : IEqualityComparer<FTOrder>
        {
            public bool Equals(FTOrder x, FTOrder y)
            {
                return x.Equals(y);
            }

            public int GetHashCode(FTOrder obj)
            {
                return obj.GetHashCode();
            }
        }

        public class FTOrderSettings
        {
            public int PosType;
            public float lot;
            public int StopLoss;
            public int TakeProfit;
            public int offset;
            public string comments = "";
            /// <summary>
            /// This constructor gives a lot of 0.01 with every other number 0 and empty comments.
            /// </summary>
            public FTOrderSettings()
            {
                PosType = 0;
                lot = 0.01f;
                StopLoss = 0;
                TakeProfit = 0;
                offset = 0;
                comments = "";
            }
            /// <summary>
            /// Unknown keys and unparsable values are ignored. A failed TryParse sets the field to
            /// 0, not to the default value. A value runs to the end of its line, '=' included.
            /// </summary>
            public FTOrderSettings(string settingsInText)
            {
                // Lines are split on '\n' only, and Trim strips the leftover '\r', so
                // "lot=0.0100\r" parses as key "lot" with value "0.0100". This constructor sets no
                // starting values, so absent fields stay 0 and lot stays 0, not 0.01.
                string[] fieldLines = settingsInText.Split('\n');
                foreach(var fieldLine in fieldLines)
                {
                    if (string.IsNullOrWhiteSpace(fieldLine))
                    {
                        continue;
                    }
                    // The split limit of 2 keeps any later '=' inside the value, so "comments=a=b"
                    // gives the comments "a=b".
                    string[] fieldAndValue = fieldLine.Split(new[] { '=' }, 2);
                    if (fieldAndValue.Length > 1)
                    {
                        switch (fieldAndValue[0].Trim())
                        {
                            case "PosType":
                                int.TryParse(fieldAndValue[1].Trim(), out PosType);
                                break;
                            case "lot":
                                float.TryParse(fieldAndValue[1].Trim(), out lot);
                                break;
                            case "StopLoss":
                                int.TryParse(fieldAndValue[1].Trim(), out StopLoss);
                                break;
                            case "TakeProfit":
                                int.TryParse(fieldAndValue[1].Trim(), out TakeProfit);
                                break;
                            case "offset":
                                int.TryParse(fieldAndValue[1].Trim(), out offset);
                                break;
                            case "comments":
                                comments = fieldAndValue[1].Trim();
                                break;
                        }
                    }
                }
            }
            public override string ToString()
            {
                // The lot is written with four decimals, so 0.01f becomes "0.0100". The
                // interpolation and float.TryParse both use the current culture, so the decimal
                // separator matches between writing and reading under one culture.
                string OrderSettings = $"PosType={PosType}{Environment.NewLine}" +
                    $"lot={lot:0.0000}{Environment.NewLine}" +
                    $"StopLoss={StopLoss}{Environment.NewLine}" +
                    $"TakeProfit={TakeProfit}{Environment.NewLine}" +
                    $"offset={offset}{Environment.NewLine}" +
                    $"comments={comments}{Environment.NewLine}";
                return FTWorkers.FtUtils.SerializeTagWithValues("settings", OrderSettings);
            }
            /// <summary>
            /// The lot is matched within 0.01, so 0.010 and 0.019 count as equal. GetHashCode leaves
            /// the lot out, so such near-equal values hash alike and Except finds the match.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                FTOrderSettings otherSettings = obj as FTOrderSettings;
                if (otherSettings == null)
                    return false;
                else
                    return (otherSettings.PosType == this.PosType && otherSettings.offset == this.offset &&
                        otherSettings.comments == this.comments &&
                        (Math.Abs(otherSettings.lot - this.lot) < 0.01) &&
                        (Math.Abs(otherSettings.StopLoss - this.StopLoss) < 0.01) &&
                        (Math.Abs(otherSettings.TakeProfit - this.TakeProfit) < 0.01)
                        );
            }
            public override int GetHashCode()
            {
                // Each hash is raised by 1 before multiplying, so a field whose hash is 0, such as
                // PosType 0, gives a factor of 1 instead of zeroing the product.
                return (1 + PosType.GetHashCode()) * (1 + offset.GetHashCode()) * 
                    (1 + comments.GetHashCode()) *
                    (1 + StopLoss.GetHashCode()) * (1 + TakeProfit.GetHashCode());
            }

        }
        public class FTOrderTrailingStop
        {
            private int enabled;
            private string type;
            private int AtProfit;
            private int StopPoints;
            private int StepPoints;
            /// <summary>
            /// The defaults are trailing disabled, type "immediate", AtProfit 20, StopPoints 20 and
            /// StepPoints 5.
            /// </summary>
            public FTOrderTrailingStop()
            {
                enabled = 0;
                type = "immediate";
                AtProfit = 20;
                StopPoints = 20;
                StepPoints = 5;
            }
            /// <summary>
            /// Unlike the parameterless constructor, this one leaves fields missing from the text
            /// at 0, and type at null.
            /// </summary>
            public FTOrderTrailingStop(string trailingStopInText)
            {
                string[] fieldLines = trailingStopInText.Split('\n');
                foreach (var fieldLine in fieldLines)
                {
                    if (string.IsNullOrWhiteSpace(fieldLine))
                    {
                        continue;
                    }
                    // A split without a limit keeps only the text before a second '=', so
                    // "type=a=b" gives the type "a".
                    string[] fieldAndValue = fieldLine.Split('=');
                    if (fieldAndValue.Length > 1)
                    {
                        switch (fieldAndValue[0].Trim())
                        {
                            case "enabled":
                                int.TryParse(fieldAndValue[1].Trim(), out enabled);
                                break;
                            case "type":
                                type = fieldAndValue[1].Trim();
                                break;
                            case "AtProfit":
                                int.TryParse(fieldAndValue[1].Trim(),out AtProfit);
                                break;
                            case "StopPoints":
                                int.TryParse(fieldAndValue[1].Trim(),out StopPoints);
                                break;
                            case "StepPoints":
                                int.TryParse(fieldAndValue[1].Trim(),out StepPoints);
                                break;
                        }
                    }
                }
            }
            override public string ToString()
            {
                string TrailingStopSettings = $"enabled={enabled}{Environment.NewLine}" +
                    $"type={type}{Environment.NewLine}" +
                    $"AtProfit={AtProfit}{Environment.NewLine}" +
                    $"StopPoints={StopPoints}{Environment.NewLine}" +
                    $"StepPoints={StepPoints}{Environment.NewLine}";
                return FTWorkers.FtUtils.SerializeTagWithValues("TrailingStop", TrailingStopSettings);
            }
            /// <summary>
            /// Unlike FTOrderSettings, every field here must match exactly, with no tolerance.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                FTOrderTrailingStop otherTrailingStop = obj as FTOrderTrailingStop;
                if (otherTrailingStop == null)
                    return false;
                else
                    return (otherTrailingStop.enabled == this.enabled && otherTrailingStop.type == this.type &&
                        otherTrailingStop.AtProfit == this.AtProfit &&
                        (otherTrailingStop.StopPoints == this.StopPoints) &&
                        (otherTrailingStop.StepPoints == this.StepPoints)
                        );
            }
            public override int GetHashCode()
            {
                return (1 + enabled.GetHashCode()) * (1 + type.GetHashCode()) *
                    (1 + AtProfit.GetHashCode()) * (1 + StopPoints.GetHashCode()) *
                    (1 + StepPoints.GetHashCode());
            }
        }
    }
}
