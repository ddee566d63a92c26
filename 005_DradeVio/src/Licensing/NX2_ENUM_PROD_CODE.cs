namespace Licensing
{ //These are the features codes and are in million sometimes, do not check against these values

    /// <summary>
    /// Each member has an explicit value because these numbers are the codes themselves, so
    /// renumbering or reordering changes what a stored or compared code means.
    /// </summary>
    public enum FEATURE_CODE
    {
        //NX2.0 Series - FEATURE CODE
        //Hardlock
        NX2_PRO_HL = 6200,

        //Software lock
        NX2_PRO_SL = 6100,
        /// <summary>
        /// The trailing 3, 6 and 12 match the month terms named in the product comments; the values
        /// 6120, 6125 and 6126 are not spaced by month count.
        /// </summary>
        NX2_PRO_TimePeriod_SL_3 = 6120,
        NX2_PRO_TimePeriod_SL_6 = 6125,
        NX2_PRO_TimePeriod_SL_12 = 6126,

        NX2_LITE_HL = 6201,
        NX2_LITE_SL = 6101,
        NX2_LITE_TimePeriod_SL = 6121,
        /// <summary>
        /// This is the only trial entry here and carries no Pro or Lite prefix.
        /// </summary>
        NX_TRIAL_SL = 6300,

        //for future
        DUMMY_NX2_PRO_SL = 6900,
        /// <summary>
        /// The DUMMY codes share the 69xx range with the PRODUCT_CODE dummy entries, and 6901
        /// appears in both enums.
        /// </summary>
        DUMMY_NX2_PRO_TimePeriod_SL_3 = 6901,
        DUMMY_NX2_LITE_SL = 6905,
        DUMMY_NX2_LITE_TimePeriod_SL = 6906,

        /// <summary>
        /// -1 marks no valid feature, so a lookup that fails can return it instead of a real code.
        /// </summary>
        NX2_INVALID = -1
    }

    /// <summary>
    /// These numbers overlap PRODUCT_CODE values: 6026 is both NX2_SMP_PRO_TimePeriod_SL_12 and
    /// AE3X104, so a bare int does not tell which enum it came from.
    /// </summary>
    public enum MAINTENANCE_CODE
    {
        //NX2.0 Series  - SUBSCRIPTION CODE
        //Hardlock
        NX2_SMP_PRO_HL = 6000,

        //Software lock
        NX2_SMP_PRO_SL = 6010,
        NX2_SMP_PRO_TimePeriod_SL_3 = 6020,
        NX2_SMP_PRO_TimePeriod_SL_6 = 6025,
        NX2_SMP_PRO_TimePeriod_SL_12 = 6026,

        NX2_SMP_LITE_HL = 6001,
        NX2_SMP_LITE_SL = 6011,
        NX2_SMP_LITE_TimePeriod_SL = 6021,

        //for future
        DUMMY_NX2_SMP_PRO_HL = 6907,
        /// <summary>
        /// 6902 is also Dummy_AE3X151 in PRODUCT_CODE.
        /// </summary>
        DUMMY_NX2_SMP_PRO_SL = 6902,
        DUMMY_NX2_SMP_PRO_TimePeriod_SL = 6908,
        DUMMY_NX2_SMP_LITE_HL = 6911,

        DUMMY_NX2_SMP_LITE_SL = 6912,
        DUMMY_NX2_SMP_LITE_TimePeriod_SL = 6913,

        /// <summary>
        /// -1 here matches NX2_INVALID, so the same sentinel means no code in both enums.
        /// </summary>
        NX2_SMP_INVALID = -1
    }

    /// <summary>
    /// These are the Products and Color Table Sets. [PROD_ID] and [CLRS_ID]
    /// </summary>
    public enum PRODUCT_CODE
    {
        /// <summary>
        /// harlock product id for NX2 series
        /// </summary>
        AE3X100 = 6200, //NX2 Pro HL 
        /// <summary>
        /// The hardlock product ids reuse the FEATURE_CODE hardlock numbers, so 6200 and 6201 read
        /// the same as a product or as a feature.
        /// </summary>
        AE3X150 = 6201, //NX2 Lite HL

        AE3X101 = 6080, //NX2 Pro SL
        AE3X151 = 6089, //NX2 Pro SL time period

        AE3X103 = 6081, // NX2 Lite SL
        /// <summary>
        /// The comment numbers in brackets further down, such as 6026 and 6027, refer to these
        /// trial product ids.
        /// </summary>
        AE3X104 = 6026, //NX2 Pro SL 3 month trial      
        AE3X105 = 6027, //NX2 Pro SL 12 month trial      
        AE3X155 = 6090, //NX2  Lite SL time period

        AE3X301 = 6082,
        AE3X351 = 6091,
        AE3X303 = 6028,     //NX2 Pro SL 3 months Weekend Maintenance
        AE3X304 = 6029,     //NX2 Pro SL 12 months Weekend Maintenance
        AE3X305 = 6032,     //NX2 Pro SL 3 months Rental 5K
        AE3X355 = 6033,     //NX2 Lite SL 3 months Rental 5K

        AE3X700 = 6084,     //NX2 Pro Timebased, 12 month.. 5000/Month 
        AE3X750 = 6085,     //NX2 Lite Timebased, 12 month.. 5000/Month 
        AE3X703 = 6072,
        AE3X704 = 6086,     //available  NX2 Pro time based stored value version
        AE3X753 = 6042,
        AE3X754 = 6043,
        AE3X705 = 6073,
        AE3X706 = 6045,     //NX2 Pro time based 3000/month 12 months commitment 
        AE3X755 = 6074,
        AE3X756 = 6075,
        AE3X707 = 6048,     //NX2 Pro time based 5000/month 3 months commitment 
        AE3X708 = 6049,     //NX2 Pro time based 5000/month 12 months commitment 
        AE3X757 = 6076,
        AE3X758 = 6077,
        AE3X709 = 6052,     //NX2 Pro time based 8000/month 3 months commitment 
        AE3X710 = 6053,     //NX2 Pro time based 8000/month 12 months commitment 
        AE3X759 = 6078,
        AE3X760 = 6079,

        AE3X803 = 6056, //QUEST subscription for NX2 Pro SL ... 3 months... wkend maintenance
        AE3X804 = 6057, //QUEST subscription for NX2 Pro SL ...12 months .. wkend maintenance
        AE3X853 = 6058, //QUEST subscription for NX2 Lite SL... 3 months .. wkend maintenance
        AE3X854 = 6059, //QUEST subscription for NX2 Lite SL...12 months .. wkend maintenance
        AE3X805 = 6060, //QUEST subscription for NX2 Pro HL ... 3 months... wkend maintenance
        AE3X806 = 6061, //QUEST subscription for NX2 Pro HL ..12 months ... wkend maintenance
        AE3X855 = 6062, //QUEST subscription for NX2 Lite HL. 3 months ... wkend maintenance
        AE3X856 = 6087, //QUEST subscription for NX2 Lite HL .12 months .wkend maintenance
        AE3X807 = 6064, //QUEST subscription for NX2 Pro SL ... 3 months... All maintenance
        AE3X808 = 6065, //QUEST subscription for NX2 Pro SL ...12 months .. All maintenance
        AE3X857 = 6066, //QUEST subscription for NX2 Lite SL... 3 months .. All maintenance
        AE3X858 = 6067, //QUEST subscription for NX2 Lite SL...12 months .. All maintenance
        AE3X809 = 6068, //QUEST subscription for NX2 Pro HL ... 3 months... All maintenance
        AE3X810 = 6069, //QUEST subscription for NX2 Pro HL ..12 months ... All maintenance
        AE3X859 = 6070, //QUEST subscription for NX2 Lite HL. 3 months ... All maintenance
        AE3X860 = 6071, //QUEST subscription for NX2 Lite HL .12 months... All maintenance

        // download function license codes
        AE3X011 = 6519,     //NX2P vendor Download License..  donot remove
        /// <summary>
        /// Neither download license entry may be removed, as its own comment asks; the two codes
        /// 6519 and 6520 follow straight after AE3X090 at 6518.
        /// </summary>
        AE3X031 = 6520,     //NX2L vendor Download License..  donot remove

        //sales Products  --  NX2 Live time software locks
        AE3X070 = 6502, //NX2 Pro12   SL 12 months (6026 + 6444)
        /// <summary>
        /// The bracketed pair names the two codes this sales product combines, for example 6027 +
        /// 6444 for Pro3.
        /// </summary>
        AE3X073 = 6503, //NX2 Pro3    SL 3 months  (6027 + 6444)
        AE3X074 = 6504, //NX2 Lite12  SL 12 months (6027 + 6456)
        AE3X075 = 6505,	//NX2 Lite3   SL 3 months  (6027 + 6456)

        //sales Products  --  NX2 Live time software locks - with GTC
        AE3X076 = 6506, //NX2 Pro12   SL 12 months with GTC  (6026 + 6444)
        AE3X077 = 6507, //NX2 Pro3    SL 3 months with GTC   (6027 + 6444)
        AE3X078 = 6508, //NX2 Lite12  SL 12 months with GTC  (6027 + 6456)
        AE3X079 = 6509,	//NX2 Lite3   SL 3 months with GTC   (6027 + 6456)

        //sales Products  --  NX2 Live time software locks trials - with GTC
        AE3X080 = 6510, //NX2 ProT3   SL Trial 3 months with GTC  (6027 + 6444)
        AE3X083 = 6511, //NX2 ProT12  SL Trial 12 months with GTC (6026 + 6444)
        AE3X084 = 6512, //NX2 LiteT3  SL Trial 3 months with GTC  (6027 + 6456)
        AE3X085 = 6513,	//NX2 LiteT12 SL Trial 12 months with GTC (6027 + 6456)

        //sales Products  --  NX2 Live time software locks - with GTC
        AE3X086 = 6514, //NX2 Pro12   SL 12 months with GTC  (6026 + 6444)
        AE3X087 = 6515, //NX2 Pro3    SL 3 months with GTC   (6027 + 6444)
        AE3X088 = 6516, //NX2 Lite12  SL 12 months with GTC  (6027 + 6456)
        AE3X089 = 6517, //NX2 Lite3   SL 3 months with GTC   (6027 + 6456)

        //sales Products  --  NX2 Live time software locks Trials without GTC
        AE3X090 = 6518, //NX2 Pro SL Trial 3 months, without GTC and 12 months  Proudct ID : 6027

        //Dummy products to test Unlicensed mode
        Dummy_AE3X101 = 6901,
        Dummy_AE3X151 = 6902,
        Dummy_AE3X103 = 6949,
        Dummy_AE3X155 = 6950,
        Dummy_AE3X700 = 6948,
        Dummy_AE3X750 = 6915
    }
}
