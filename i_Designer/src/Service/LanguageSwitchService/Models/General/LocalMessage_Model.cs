/*
 * Holds a numbered run of message texts, MessageInfo_1 through MessageInfo_139, each a settable
 * string that stays null until assigned. The class is internal, implements ILanguageSwitch_Model
 * and has no logic, so what each message says is wholly decided by whatever assigns it.
 */
namespace i_Designer.Service.LanguageSwitchService.Models.General
{
    internal class LocalMessage_Model : ILanguageSwitch_Model
    {
        /// <summary>
        /// Each message sits in its own named property rather than in an array. Code therefore
        /// picks a message by writing its property name. A number held in a variable cannot select
        /// one without reflection.
        /// </summary>
        public string MessageInfo_1 { get; set; }
        public string MessageInfo_2 { get; set; }
        public string MessageInfo_3 { get; set; }
        public string MessageInfo_4 { get; set; }
        public string MessageInfo_5 { get; set; }
        public string MessageInfo_6 { get; set; }
        public string MessageInfo_7 { get; set; }
        public string MessageInfo_8 { get; set; }
        public string MessageInfo_9 { get; set; }
        public string MessageInfo_10 { get; set; }
        public string MessageInfo_11 { get; set; }
        public string MessageInfo_12 { get; set; }
        public string MessageInfo_13 { get; set; }
        public string MessageInfo_14 { get; set; }
        public string MessageInfo_15 { get; set; }
        /// <summary>
        /// Every entry is a string auto-property with a public setter, so any holder of an instance
        /// can replace a message text at run time.
        /// </summary>
        public string MessageInfo_16 { get; set; }
        public string MessageInfo_17 { get; set; }
        public string MessageInfo_18 { get; set; }
        public string MessageInfo_19 { get; set; }
        public string MessageInfo_20 { get; set; }
        public string MessageInfo_21 { get; set; }
        public string MessageInfo_22 { get; set; }
        public string MessageInfo_23 { get; set; }
        public string MessageInfo_24 { get; set; }
        public string MessageInfo_25 { get; set; }
        public string MessageInfo_26 { get; set; }
        public string MessageInfo_27 { get; set; }
        public string MessageInfo_28 { get; set; }
        public string MessageInfo_29 { get; set; }
        public string MessageInfo_30 { get; set; }
        public string MessageInfo_31 { get; set; }
        public string MessageInfo_32 { get; set; }
        public string MessageInfo_33 { get; set; }
        public string MessageInfo_34 { get; set; }
        public string MessageInfo_35 { get; set; }
        /// <summary>
        /// An entry that nothing assigns keeps the default null, so a caller reading it gets null
        /// back and must allow for that.
        /// </summary>
        public string MessageInfo_36 { get; set; }
        public string MessageInfo_37 { get; set; }
        public string MessageInfo_38 { get; set; }
        public string MessageInfo_39 { get; set; }
        public string MessageInfo_40 { get; set; }
        public string MessageInfo_41 { get; set; }
        public string MessageInfo_42 { get; set; }
        public string MessageInfo_43 { get; set; }
        public string MessageInfo_44 { get; set; }
        public string MessageInfo_45 { get; set; }
        public string MessageInfo_46 { get; set; }
        public string MessageInfo_47 { get; set; }
        public string MessageInfo_48 { get; set; }
        public string MessageInfo_49 { get; set; }
        public string MessageInfo_50 { get; set; }
        public string MessageInfo_51 { get; set; }
        public string MessageInfo_52 { get; set; }
        public string MessageInfo_53 { get; set; }
        public string MessageInfo_54 { get; set; }
        public string MessageInfo_55 { get; set; }
        /// <summary>
        /// The number in a name shows only where the entry sits in the sequence. The code gives it
        /// no other meaning, and the text is whatever is assigned.
        /// </summary>
        public string MessageInfo_56 { get; set; }
        public string MessageInfo_57 { get; set; }
        public string MessageInfo_58 { get; set; }
        public string MessageInfo_59 { get; set; }
        public string MessageInfo_60 { get; set; }
        public string MessageInfo_61 { get; set; }
        public string MessageInfo_62 { get; set; }
        public string MessageInfo_63 { get; set; }
        public string MessageInfo_64 { get; set; }
        public string MessageInfo_65 { get; set; }
        public string MessageInfo_66 { get; set; }
        public string MessageInfo_67 { get; set; }
        public string MessageInfo_68 { get; set; }
        public string MessageInfo_69 { get; set; }
        public string MessageInfo_70 { get; set; }
        public string MessageInfo_71 { get; set; }
        public string MessageInfo_72 { get; set; }
        public string MessageInfo_73 { get; set; }
        public string MessageInfo_74 { get; set; }
        public string MessageInfo_75 { get; set; }
        /// <summary>
        /// Renaming or removing an entry breaks every reference to it at compile time. Adding one
        /// leaves the existing references untouched.
        /// </summary>
        public string MessageInfo_76 { get; set; }
        public string MessageInfo_77 { get; set; }
        public string MessageInfo_78 { get; set; }
        public string MessageInfo_79 { get; set; }
        public string MessageInfo_80 { get; set; }
        public string MessageInfo_81 { get; set; }
        public string MessageInfo_82 { get; set; }
        public string MessageInfo_83 { get; set; }
        public string MessageInfo_84 { get; set; }
        public string MessageInfo_85 { get; set; }
        public string MessageInfo_86 { get; set; }
        public string MessageInfo_87 { get; set; }
        public string MessageInfo_88 { get; set; }
        public string MessageInfo_89 { get; set; }
        public string MessageInfo_90 { get; set; }
        public string MessageInfo_91 { get; set; }
        public string MessageInfo_92 { get; set; }
        public string MessageInfo_93 { get; set; }
        public string MessageInfo_94 { get; set; }
        public string MessageInfo_95 { get; set; }
        /// <summary>
        /// No entry refers to another, so two entries may hold the same text without any conflict.
        /// </summary>
        public string MessageInfo_96 { get; set; }
        public string MessageInfo_97 { get; set; }
        public string MessageInfo_98 { get; set; }
        public string MessageInfo_99 { get; set; }
        public string MessageInfo_100 { get; set; }
        public string MessageInfo_101 { get; set; }
        public string MessageInfo_102 { get; set; }
        public string MessageInfo_103 { get; set; }
        public string MessageInfo_104 { get; set; }
        public string MessageInfo_105 { get; set; }
        public string MessageInfo_106 { get; set; }
        public string MessageInfo_107 { get; set; }
        public string MessageInfo_108 { get; set; }
        public string MessageInfo_109 { get; set; }
        public string MessageInfo_110 { get; set; }
        public string MessageInfo_111 { get; set; }
        public string MessageInfo_112 { get; set; }
        public string MessageInfo_113 { get; set; }
        public string MessageInfo_114 { get; set; }
        public string MessageInfo_115 { get; set; }
        /// <summary>
        /// The entries from here on follow the same pattern, and each is read and written on its
        /// own.
        /// </summary>
        public string MessageInfo_116 { get; set; }
        public string MessageInfo_117 { get; set; }
        public string MessageInfo_118 { get; set; }
        public string MessageInfo_119 { get; set; }
        public string MessageInfo_120 { get; set; }
        public string MessageInfo_121 { get; set; }
        public string MessageInfo_122 { get; set; }
        public string MessageInfo_123 { get; set; }
        public string MessageInfo_124 { get; set; }
        public string MessageInfo_125 { get; set; }
        public string MessageInfo_126 { get; set; }
        public string MessageInfo_127 { get; set; }
        public string MessageInfo_128 { get; set; }
        public string MessageInfo_129 { get; set; }
        public string MessageInfo_130 { get; set; }
        public string MessageInfo_131 { get; set; }
        public string MessageInfo_132 { get; set; }
        public string MessageInfo_133 { get; set; }
        public string MessageInfo_134 { get; set; }
        public string MessageInfo_135 { get; set; }
        public string MessageInfo_136 { get; set; }
        public string MessageInfo_137 { get; set; }
        public string MessageInfo_138 { get; set; }
        /// <summary>
        /// MessageInfo_139 is the last entry, and the sequence runs from 1 to 139 with no gap. A
        /// new message would go on as MessageInfo_140 to keep the run unbroken.
        /// </summary>
        public string MessageInfo_139 { get; set; }


    }
}
