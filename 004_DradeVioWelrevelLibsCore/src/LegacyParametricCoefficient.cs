/*
 * Maps GroupTrait keys to coefficient sets of L, C and H values through an inner Dictionary, to
 * which most members delegate. The three members that work on whole KeyValuePair items (Contains,
 * CopyTo and Remove) throw NotSupportedException. DeepClone builds new coefficient objects for
 * each key. Equals compares values exactly, but only for keys held by this instance.
 * GetDefaultCollection adds a NoTrait entry of 1, 1, 1 to this instance and returns it.
 */
using System.Collections;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 微色差 パラメトリック係数
    /// </summary>
    public class LegacyParametricCoefficientCollection : IDictionary<GroupTrait, LegacyParametricCoefficient>
    {
        /// <summary>
        /// Key rules follow Dictionary: Add with a key already present throws ArgumentException,
        /// while the indexer setter replaces the existing value.
        /// </summary>
        private Dictionary<GroupTrait, LegacyParametricCoefficient> _parametricCoefficients;

        /// <summary>
        /// パラメトリック係数の設定を作る
        /// </summary>
        public LegacyParametricCoefficientCollection()
        {
            _parametricCoefficients = new Dictionary<GroupTrait, LegacyParametricCoefficient>();
        }

        /// <summary>
        /// パラメトリック係数
        /// </summary>
        /// <param name="key">グループトレイト</param>
        public LegacyParametricCoefficient this[GroupTrait key]
        {
            get
            {
                // Reading a key that is not present throws KeyNotFoundException, so use
                // TryGetValue when a key may be absent.
                return _parametricCoefficients[key];
            }
            set
            {
                _parametricCoefficients[key] = value;
            }
        }

        /// <summary>
        /// グループトレイト一覧
        /// </summary>
        public ICollection<GroupTrait> Keys
        {
            get
            {
                // The dictionary's key and value collections are live views, so they reflect later
                // adds and removes.
                return _parametricCoefficients.Keys;
            }
        }

        /// <summary>
        /// パラメトリック係数一覧
        /// </summary>
        public ICollection<LegacyParametricCoefficient> Values
        {
            get
            {
                return _parametricCoefficients.Values;
            }
        }

        /// <summary>
        /// 要素数
        /// </summary>
        public int Count
        {
            get
            {
                return _parametricCoefficients.Count ;
            }
        }

        /// <summary>
        /// 読み取り専用か否かを取得します
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                // Always false: entries can be added, replaced and removed.
                return false;
            }
        }

        /// <summary>
        /// 要素を追加する
        /// </summary>
        /// <param name="key">グループトレイト</param>
        /// <param name="value">パラメトリック係数</param>
        public void Add(GroupTrait key, LegacyParametricCoefficient value)
        {
            _parametricCoefficients.Add(key, value);
        }

        /// <summary>
        /// 要素を追加する
        /// </summary>
        /// <param name="item">KeyValuePair</param>
        public void Add(KeyValuePair<GroupTrait, LegacyParametricCoefficient> item)
        {
            _parametricCoefficients.Add(item.Key, item.Value);
        }

        /// <summary>
        /// 要素を削除する
        /// </summary>
        public void Clear()
        {
            _parametricCoefficients.Clear();
        }

        /// <summary>
        /// KeyValuePairで検索する
        /// </summary>
        /// <param name="item">KeyValuePair</param>
        /// <returns>検索結果</returns>
        public bool Contains(KeyValuePair<GroupTrait, LegacyParametricCoefficient> item)
        {
            // Any caller that uses the collection as an ICollection of pairs and checks membership
            // reaches this exception.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// キーで検索する
        /// </summary>
        /// <param name="key">グループトレイト</param>
        /// <returns>検索結果</returns>
        public bool ContainsKey(GroupTrait key)
        {
            return _parametricCoefficients.ContainsKey(key);
        }

        /// <summary>
        /// 配列へのコピー(未対応)
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        public void CopyTo(KeyValuePair<GroupTrait, LegacyParametricCoefficient>[] array, int arrayIndex)
        {
            // Building a List or array from this collection calls CopyTo on ICollection<T> inputs
            // and reaches this exception.
            throw new System.NotSupportedException();
        }

        public IEnumerator<KeyValuePair<GroupTrait, LegacyParametricCoefficient>> GetEnumerator()
        {
            // Pairs come back in the inner Dictionary's order, and adding or removing entries
            // during enumeration makes the enumerator throw.
            return _parametricCoefficients.GetEnumerator();
        }

        /// <summary>
        /// 要素を削除する
        /// </summary>
        /// <param name="key">グループトレイト</param>
        /// <returns>削除結果</returns>
        public bool Remove(GroupTrait key)
        {
            return _parametricCoefficients.Remove(key);
        }

        /// <summary>
        /// 要素を削除する
        /// </summary>
        /// <param name="item">KeyValuePair</param>
        /// <returns>削除結果</returns>
        public bool Remove(KeyValuePair<GroupTrait, LegacyParametricCoefficient> item)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// キーで検索して、値を取得する
        /// </summary>
        /// <param name="key">グループトレイト</param>
        /// <param name="value">パラメトリック係数</param>
        /// <returns>検索結果</returns>
        public bool TryGetValue(GroupTrait key, out LegacyParametricCoefficient value)
        {
            return _parametricCoefficients.TryGetValue(key, out value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _parametricCoefficients.GetEnumerator();
        }

        /// <summary>
        /// 微色差のパラメトリック係数を複製する
        /// </summary>
        /// <returns></returns>
        public LegacyParametricCoefficientCollection DeepClone()
        {
            // New coefficient objects are created, so changing a value in the clone leaves the
            // original untouched; the GroupTrait keys themselves are reused.
            LegacyParametricCoefficientCollection parametricCoefficients = new LegacyParametricCoefficientCollection();
            foreach (GroupTrait gtrait in this.Keys)
            {
                LegacyParametricCoefficient parametricfactor1 = this[gtrait];
                LegacyParametricCoefficient parametricfactor2 = new LegacyParametricCoefficient();
                parametricfactor2.ParametricCoefficientL = parametricfactor1.ParametricCoefficientL;
                parametricfactor2.ParametricCoefficientC = parametricfactor1.ParametricCoefficientC;
                parametricfactor2.ParametricCoefficientH = parametricfactor1.ParametricCoefficientH;
                parametricCoefficients.Add(gtrait, parametricfactor2);
            }
            return parametricCoefficients;
        }

        /// <summary>
        /// パラメトリック係数の設定があってるかどうかを確認する
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public bool Equals(LegacyParametricCoefficientCollection collection)
        {
            // Only the keys of this instance are checked and entries found only in the argument
            // are ignored. So an empty collection equals any collection, and A.Equals(B) can be
            // true while B.Equals(A) is false. This is an overload, not an override of
            // object.Equals.
            foreach (var key in Keys)
            {
                LegacyParametricCoefficient parametricfactor;
                if (!collection.TryGetValue(key, out parametricfactor))
                    return false;
                // The doubles are compared with exact equality, so 1.0 and 1.0000001 count as
                // different.
                if (this[key].ParametricCoefficientL != parametricfactor.ParametricCoefficientL ||
                    this[key].ParametricCoefficientC != parametricfactor.ParametricCoefficientC ||
                    this[key].ParametricCoefficientH != parametricfactor.ParametricCoefficientH)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Default collection contains <br/>
        /// GroupTrait.NoTrait: Parametric factor L C H of 1, 1, 1 <br />
        /// </summary>
        /// <returns> Default collection </returns>
        public LegacyParametricCoefficientCollection GetDefaultCollection()
        {
            // Parametric coefficient 
            _parametricCoefficients.Add(GroupTrait.NoTrait, new LegacyParametricCoefficient
            {
                ParametricCoefficientL = 1,
                ParametricCoefficientC = 1,
                ParametricCoefficientH = 1
            });

            // The entry is added to this instance, which is then returned. Calling this on a
            // collection that already holds NoTrait throws from Dictionary.Add.
            return this;
        }
    }

    /// <summary>
    /// Plain holder for three double coefficients that default to 0; DeepClone and Equals copy and
    /// compare exactly these three.
    /// </summary>
    public class LegacyParametricCoefficient
    {
        
        /// <summary>
        /// 楕円半径
        /// </summary>
        /// <remarks>
        /// L軸(δL)の方向の楕円半径
        /// </remarks>
        private double _ParametricFactorL;
        public double ParametricCoefficientL
        {
            get { return _ParametricFactorL;}
            set { _ParametricFactorL=value; }
        }

        /// <summary>
        /// 楕円半径
        /// </summary>
        /// <remarks>
        /// C軸(δC)の方向の楕円半径
        /// </remarks>
        private double _ParametricFactorC;
        public double ParametricCoefficientC
        {
            get { return _ParametricFactorC; }
            set { _ParametricFactorC = value; }
        }

        /// <summary>
        /// 楕円半径
        /// </summary>
        /// <remarks>
        /// H軸(δH)の方向の楕円半径
        /// </remarks>
        private double _ParametricFactorH;
        public double ParametricCoefficientH
        {
            get { return _ParametricFactorH; }
            set { _ParametricFactorH = value; }
        }
    }
}
