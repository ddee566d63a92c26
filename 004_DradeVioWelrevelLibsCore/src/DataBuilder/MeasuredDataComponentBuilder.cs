/*
 * Abstract base for component builders. It holds the DataAttribute and a dictionary of properties
 * keyed by property ID, and exposes both to the assembly through Attribute_ and Properties_. Every
 * setter ends in Property, which checks that the property has component scope before storing it.
 * The MeasuredBy and TimeStamp overloads are chains of Property calls that return this, so calls
 * can be chained.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// MeasuredData作成用のBuilderを作るためのもとなるクラス。
    /// 各コンポーネントのBuilderはPropertyを持てる。
    /// </summary>
    public abstract class MeasuredDataComponentBuilder
    {
        private DataAttribute _dataAttribute;

        /// <summary>
        /// One entry per property ID; a repeated ID makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary< PropertyCode, IProperty> _properties;

        protected MeasuredDataComponentBuilder(DataAttribute at)
        {
            _dataAttribute = at;
            _properties = new Dictionary<PropertyCode, IProperty>();
        }

        internal DataAttribute Attribute_ { get { return _dataAttribute;} }

        internal Dictionary<PropertyCode, IProperty> Properties_ { get {return _properties;}}

        /// <summary>
        /// このスペクトラムに関連するプロパティをセットする。
        /// 機器、シリアル、日時等。
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public MeasuredDataComponentBuilder Property(IProperty p) {
            // Only properties with PropertyScope.Component are meant to be stored here;
            // measurement-level properties belong on MeasuredDataBuilder.Property.
            WelrevelAssert.Assert(p.Scope == PropertyScope.Component,
                                "Property.Scope is not For Component.",
                                "プロパティ は測定結果のコンポネント向けではありません。" ) ;
            // Storing the same property code twice, for example calling TimeStamp twice, throws
            // ArgumentException here.
            _properties.Add(p.ID, p);
            return this;
        }

        /// <summary>
        /// 測定機器を設定するショートカットAPI
        /// </summary>
        /// <param name="sensor"></param>
        /// <returns></returns>
        public MeasuredDataComponentBuilder MeasuredBy( DeviceModel sensor) {
            return this.Property(sensor);
        }

        /// <summary>
        /// 測定機器とシリアルをセットさせるショートカットAPI
        /// </summary>
        /// <param name="sensor"></param>
        /// <param name="serial"></param>
        /// <returns></returns>
        public MeasuredDataComponentBuilder MeasuredBy(DeviceModel sensor, DeviceSerial serial) {
            // The properties are added in sequence; if the serial's Add throws, the sensor is
            // already stored on this builder.
            return this.Property(sensor).Property(serial);
        }

        /// <summary>
        /// 測定機器、バリエーション、シリアルをセットさせるショートカットAPI。
        /// </summary>
        /// <param name="sensor"></param>
        /// <param name="variation"></param>
        /// <param name="serial"></param>
        /// <returns></returns>
        public MeasuredDataComponentBuilder MeasuredBy(DeviceModel sensor,
                                              DeviceVariation variation,
                                              DeviceSerial serial) {
            return this.Property(sensor).Property(variation).Property(serial);
        }


        /// <summary>
        /// このスペクトラムの測定日時をセットするショートカットAPI.
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public MeasuredDataComponentBuilder TimeStamp(MeasuredDate datetime ) {
            return this.Property(datetime);
        }

        public MeasuredDataComponentBuilder TimeStamp(DateTimeOffset datetime) {
            // Wraps the offset in a MeasuredDate, so both overloads store the timestamp through
            // the same Property path.
            return this.Property(new MeasuredDate(datetime));
        }

    }

}
