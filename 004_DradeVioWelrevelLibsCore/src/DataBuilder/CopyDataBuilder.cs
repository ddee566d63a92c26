/*
 * Rebuilds a MeasuredData from an original one, keeping the original's UUID. Gloss and opacity
 * measurements, and either colour banks or spectrum banks, are re-created through the base
 * builder's New* factories, while the property dictionary reuses the original's entries. The
 * DataAttribute given to the base constructor decides the attribute of the result, and
 * ConvertDataAttribute maps any attribute to its _Copy form. Banks to leave out are resolved from
 * traits to indices once, at construction, and skipped during Build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static DradeVio.Welrevel.Libs.Core.DataAttribute;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// 複製する際にパラメータを変更（GUIDを違うものに差し替える等）して複製するクラス
    /// </summary>
    public class CopyDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// The data being copied; Build reads it and does not modify it.
        /// </summary>
        private MeasuredData _originalData;
        /// <summary>
        /// A null list means every bank is kept; an empty list, when no trait matched, has the same
        /// effect.
        /// </summary>
        private List<Int32> _exceptBankIndex;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="original">複製元データデータ</param>
        public CopyDataBuilder(MeasuredData original, DataAttribute dataAttribute) : base(dataAttribute)
        {
            this._originalData = original;
            this._exceptBankIndex = null;
        }

        /// <summary>
        /// Copies every bank except those with the given traits. Leaving banks out makes a copy, so
        /// the result carries the copy form of the original's data attribute.
        /// </summary>
        public CopyDataBuilder(MeasuredData original, IEnumerable<GroupTrait> exceptBank) : base(ConvertDataAttribute(original.DataAttribute))
        {
            this._originalData = original;
            this._exceptBankIndex = new List<Int32>();
            foreach (var trait in exceptBank)
            {
                // Indices are looked up on the original data once, here; a trait with no matching
                // bank is silently skipped.
                if (original.TryGetIndexFromTraits(trait, out int index))
                {
                    this._exceptBankIndex.Add(index);
                }
            }
        }

        /// <summary>
        /// 引数で受けた元データ属性に応じて、
        /// コピーデータの属性を設定して返す
        /// </summary>
        /// <param name="attr">元データ属性</param>
        /// <returns>コピーデータ属性</returns>
        public static DataAttribute ConvertDataAttribute(DataAttribute attr)
        {
            // An attribute and its _Copy form both map to the _Copy form, so copying a copy stays
            // a copy. Example: Averaged and Averaged_Copy both give Averaged_Copy. Any other value
            // hits the assert and falls back to ManualInput, which is not a _Copy form.
            DataAttribute retAttr;
            switch (attr)
            {
                case Demo:
                case Demo_Copy:
                    retAttr = Demo_Copy;
                    break;
                case Measured:
                case Measured_Copy:
                    retAttr = Measured_Copy;
                    break;
                case ManualInput:
                case ManualInput_Copy:
                    retAttr = ManualInput_Copy;
                    break;
                case Averaged:
                case Averaged_Copy:
                    retAttr = Averaged_Copy;
                    break;
                case Uploaded:
                case Uploaded_Copy:
                    retAttr = Uploaded_Copy;
                    break;
                case DemoAveraged:
                case DemoAveraged_Copy:
                    retAttr = DemoAveraged_Copy;
                    break;
                default:
                    WelrevelAssert.Assert(false);
                    retAttr = ManualInput;
                    break;
            }
            return retAttr;
        }

        /// <summary>
        /// 複製データ生成
        /// </summary>
        /// <returns>複製データ </returns>
        public override MeasuredData Build()
        {
            // Stays null when the original has no colour banks, no spectrum and no physical
            // properties, so Build then returns null.
            MeasuredData md = null;
            try
            {
                //コピー要素の配列
                var props = new Dictionary<Property.PropertyCode, IProperty>();
                foreach (var prop in _originalData.Properties)
                {
                    props.Add(prop.Key, prop.Value);
                }

                var phyMeas = new List<IPhysicalPropertyMeasurement>();
                foreach (var pm in _originalData.PhysicalProperties)
                {
                    // Gloss and opacity are rebuilt through their builders with geometry or type,
                    // value and properties. Any other measurement type throws
                    // InvalidOperationException with an empty message, which abandons the whole
                    // copy.
                    if (pm is ColorGloss gloss)
                    {
                        var gb = NewGloss();
                        gb.Geometry(gloss.Geometry);
                        gb.Value(gloss.Value);

                        foreach (var p in gloss.Properties.Values)
                        {
                            gb.Property(p);
                        }
                        phyMeas.Add(gb.Build());
                    }
                    else if (pm is ColorOpacity op)
                    {
                        var ob = NewOpacity();
                        ob.OpacityType(op.OpacityType);
                        ob.Value(op.Value);
                        foreach (var p in op.Properties.Values)
                        {
                            ob.Property(p);
                        }
                        phyMeas.Add(ob.Build());
                    }
                    else
                    {
                        throw new InvalidOperationException("");
                    }
                }
                // Colour-bank data is checked before spectrum data, so only one kind of bank is
                // copied.
                if (_originalData.HasColorBankData())
                {
                    var xyz = new List<ColorXYZ>();
                    //Banksを全部コピーする
                    for (int i = 0; i < _originalData.Banks.Count; i++)
                    {
                        // i is the position in the original Banks list. Example: banks 0 to 3 with
                        // index 1 excluded copies banks 0, 2 and 3, so later positions in the copy
                        // shift down.
                        if (_exceptBankIndex == null || _exceptBankIndex.Contains(i) == false)
                        {
                            // Every ColorXYZ from the kept banks is rebuilt with its XYZ,
                            // illuminant, observer, original colour space, user illuminant GUID
                            // and properties, then appended to one flat list.
                            var orgBank = _originalData.Banks[i] as ColorBank;
                            for (int j = 0; j < orgBank.Count; j++)
                            {
                                var buf = NewColor();
                                var org = orgBank[j];
                                buf.XYZ(org.X, org.Y, org.Z);

                                buf.Illuminant(org.Illuminant);
                                buf.Observer(org.Observer);
                                buf.OriginalColorSpace(org.OriginalColorSpace);
                                buf.UserIlluminantGuid(org.UserIlluminantGuid);
                                foreach (var pair in org.Properties.Values)
                                {
                                    buf.Property(pair);
                                }
                                xyz.Add(buf.Build());
                            }
                        }
                    }
                    md = new MeasuredData(this._originalData.UUID, props, xyz, phyMeas);
                }
                else if (_originalData.HasSpectrumData())
                {
                    var spec = new List<Spectrum>();
                    //Banksを全部コピーする
                    for (int i = 0; i < _originalData.Banks.Count; i++)
                    {
                        if (_exceptBankIndex == null || _exceptBankIndex.Contains(i) == false)
                        {
                            var buf = NewSpectrum();
                            var orgBank = _originalData.Banks[i] as Spectrum;
                            // Size is set from the raw array length before Data receives that
                            // array.
                            buf.Size(orgBank.RawData().Length);
                            buf.Data(orgBank.RawData());
                            buf.From(orgBank.From);
                            buf.Pitch(orgBank.Pitch);
                            foreach (var pair in orgBank.Properties.Values)
                            {
                                buf.Property(pair);
                            }


                            spec.Add(buf.Build());
                        }
                    }
                    md = new MeasuredData(this._originalData.UUID, props, spec, phyMeas);
                }
                else if (_originalData.PhysicalProperties.Count > 0)
                {
                    // Reached when there are no banks of either kind: the copy holds only
                    // properties and physical measurements.
                    md = new MeasuredData(this._originalData.UUID, props, phyMeas);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return md;
        }
    }
}
