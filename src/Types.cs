// The program's own native types: opaque blocks handled through pointers and byte offsets.
#pragma warning disable CS8981
using System.Runtime.InteropServices;
namespace ATL {
    internal struct CComBSTR { }
    internal struct CComVariant { }
    internal struct et { }
    internal struct yi { }
}
/// <summary>
/// Like the other field-less structs here, it works only as a distinct pointer type. I1003* and
/// I1005* both point at one-byte blocks, but one converts to the other only with an explicit cast.
/// </summary>
internal struct I1003 { }
internal struct I1005 { }
internal struct I1010 { }
internal struct I1011 { }
internal struct I1017 { }
internal struct I1018 { }
internal struct I1027 { }
/// <summary>
/// Size = 16 fixes this field-less struct at 16 bytes. So sizeof(I1031) is 16, and each pointer
/// increment or array element of it advances 16 bytes. Without the attribute it would shrink to 1
/// byte and every address computed from it would move.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct I1031 { }
/// <summary>
/// With Size = 32, I1033* + 1 lies 32 bytes past the start, and a stackalloc of n items reserves 32
/// times n bytes; for example, 3 items take 96 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct I1033 { }
internal struct I1034 { }
internal struct I1035 { }
internal struct I1041 { }
internal struct I1046 { }
internal struct I1047 { }
internal struct I1048 { }
internal struct I1051 { }
internal struct I1052 { }
internal struct I1053 { }
internal struct I1054 { }
internal struct I1055 { }
internal struct I1056 {
    /// <summary>
    /// The nested struct is a separate type that only takes its name's scope from I1056.
    /// I1056.I1264 shares no storage with I1056, which stays field-less at one byte.
    /// </summary>
    internal struct I1264 { }
}
internal struct I1057 { }
internal struct I1058 { }
internal struct I1060 { }
internal struct I1061 { }
internal struct I1062 { }
internal struct I1063 { }
internal struct I1064 { }
internal struct I1065 { }
internal struct I1066 { }
internal struct I1068 { }
internal struct I1069 { }
internal struct I1070 { }
internal struct I1072 { }
internal struct I1073 { }
internal struct I1074 { }
internal struct I1075 { }
internal struct I1076 { }
internal struct I1077 { }
internal struct I1078 { }
internal struct I1079 { }
internal struct I1081 { }
internal struct I1082 { }
internal struct I1085 { }
internal struct I1086 { }
internal struct I1087 { }
internal struct I1088 { }
internal struct I1089 { }
internal struct I1090 { }
internal struct I1092 { }
internal struct I1093 { }
internal struct I1094 { }
internal struct I1095 { }
internal struct I1096 { }
internal struct I1097 { }
internal struct I1098 { }
internal struct I1099 { }
internal struct I1100 { }
internal struct I1102 { }
internal struct I1103 { }
internal struct I1104 { }
internal struct I1105 { }
internal struct I1106 { }
internal struct I1107 { }
internal struct I1108 { }
internal struct I1109 { }
internal struct I1110 { }
internal struct I1111 { }
internal struct I1112 { }
internal struct I1113 { }
internal struct I1115 { }
internal struct I1117 { }
internal struct I1118 { }
internal struct I1120 { }
internal struct I1121 { }
internal struct I1122 { }
internal struct I1123 { }
internal struct I1124 { }
internal struct I1125 { }
internal struct I1126 { }
internal struct I1127 { }
internal struct I1128 { }
internal struct I1129 { }
internal struct I1130 { }
internal struct I1131 { }
internal struct I1132 { }
internal struct I1549 { }
internal struct I1633 { }
internal struct I1772 { }
internal struct I2135 { }
internal struct I2221 { }
internal struct I2273 { }
internal struct I2274 { }
internal struct I3301 { }
internal struct I3496 { }
namespace I3497 {
    namespace @internal {
        internal struct I2092 { }
        internal struct eh { }
        internal struct ei { }
        internal struct er { }
        internal struct es { }
    }
}
internal struct I3738 { }
internal struct I3840 { }
internal struct I3948 { }
internal struct I3949 { }
internal struct I3950 { }
internal struct I3952 { }
internal struct I3953 { }
internal struct I3954 { }
internal struct I3955 { }
internal struct I3993 { }
namespace I4135 {
    namespace ay {
        namespace __l48 {
            internal struct aam { }
        }
        namespace __l60 {
            internal struct aao { }
        }
        namespace __l61 {
            internal struct aap { }
        }
    }
    namespace az {
        namespace __l60 {
            internal struct aas { }
        }
        namespace __l61 {
            internal struct aat { }
        }
    }
}
internal struct I4221 { }
internal struct I4222 { }
internal struct I4223 { }
internal struct I4240 { }
internal struct I4280 { }
internal struct I4304 { }
internal struct I4324 { }
internal struct I4368 { }
internal struct I4385 { }
internal struct I4386 { }
internal struct I4404 { }
internal struct I4473 { }
internal struct I4482 { }
internal struct I4573 { }
internal struct I4574 { }
internal struct I4594 { }
internal struct IDS { }
internal struct RECT { }
internal struct ade { }
namespace ah {
    namespace __l18 {
        internal struct boost_se_guard_t_54 { }
    }
}
namespace ak {
    namespace __l100 {
        internal struct boost_se_guard_t_40 { }
    }
    namespace __l99 {
        internal struct boost_se_params_t_40 { }
    }
}
namespace ao {
    namespace __l2 {
        /// <summary>
        /// This type and ak.__l99.boost_se_params_t_40 share a simple name but sit in different
        /// namespaces. They are therefore unrelated types, and a pointer to one needs a cast to
        /// become a pointer to the other.
        /// </summary>
        internal struct boost_se_params_t_40 { }
    }
    namespace __l3 {
        internal struct boost_se_guard_t_40 { }
    }
}
namespace boost {
    internal struct aad { }
    internal struct aag { }
    internal struct acd { }
    internal struct adn { }
    internal struct adt { }
    namespace algorithm {
        internal struct ads { }
        namespace detail {
            internal struct adq { }
            internal struct adr { }
        }
    }
    namespace detail {
        internal struct fx { }
        internal struct ga { }
        internal struct gf { }
        internal struct sa { }
    }
    namespace details {
        namespace pool {
            internal struct ff { }
            internal struct win32_mutex { }
        }
    }
    internal struct ee { }
    internal struct el { }
    internal struct fa { }
    internal struct fc { }
    internal struct fi { }
    namespace foreach_detail_ {
        internal struct aab { }
        internal struct aco { }
        internal struct acq { }
        internal struct auto_any_base { }
        internal struct fl { }
        internal struct fm { }
        internal struct ft { }
        internal struct jq { }
        internal struct jr { }
        internal struct ju { }
        internal struct og { }
        internal struct oh { }
        internal struct ri { }
        internal struct rj { }
        internal struct rm { }
        internal struct sj { }
        internal struct sm { }
        internal struct sn { }
        internal struct sv { }
        internal struct ve { }
        internal struct vi { }
        internal struct wn { }
        internal struct wo { }
        internal struct xc { }
    }
    namespace io {
        /// <summary>
        /// bad_format_string, format_error, too_few_args and too_many_args are structs, not classes
        /// derived from System.Exception. A throw statement or a catch clause cannot use them; they
        /// only mark pointer types.
        /// </summary>
        internal struct bad_format_string { }
        namespace detail {
            internal struct vb { }
            internal struct vm { }
        }
        internal struct format_error { }
        internal struct too_few_args { }
        internal struct too_many_args { }
        internal struct us { }
    }
    namespace lambda {
        internal struct kj { }
    }
    namespace mpl {
        internal struct fj { }
    }
    namespace noncopyable_ {
        internal struct noncopyable { }
    }
    internal struct nr { }
    namespace optional_detail {
        internal struct ux { }
    }
    internal struct qw { }
    internal struct qy { }
    internal struct qz { }
    internal struct ra { }
    internal struct rp { }
    namespace scope_exit {
        namespace aux {
            internal struct aai { }
            internal struct jn { }
        }
    }
    internal struct sq { }
    namespace tuples {
        internal struct abn { }
        internal struct abo { }
        internal struct abq { }
        internal struct abs { }
        internal struct abt { }
        internal struct abv { }
        internal struct abw { }
        internal struct aby { }
        internal struct abz { }
        internal struct je { }
        internal struct ud { }
    }
    internal struct uo { }
    internal struct vu { }
    internal struct vv { }
    internal struct ww { }
    internal struct xl { }
}
internal struct en { }
internal struct eo { }
namespace j {
    internal struct db { }
    internal struct fr { }
    internal struct ln { }
    internal struct vf { }
}
internal struct ls { }
internal struct nn { }
internal struct no { }
internal struct oa { }
namespace picojson {
    internal struct value { }
    internal struct yq { }
}
internal struct qs { }
internal struct qt { }
namespace std {
    internal struct _Nonscalar_ptr_iterator_tag { }
    internal struct _Range_checked_iterator_tag { }
    internal struct abe { }
    internal struct abg { }
    internal struct abk {
        /// <summary>
        /// The iterator, const_iterator and _Node types nested in the std structs are also empty
        /// one-byte structs. The nesting only scopes the name, so std.abk.iterator and
        /// std.tf.iterator are different types that do not interchange.
        /// </summary>
        internal struct const_iterator { }
        internal struct iterator { }
    }
    internal struct abl {
        internal struct const_iterator { }
    }
    internal struct abm { }
    internal struct acf { }
    internal struct acg { }
    internal struct ach {
        internal struct _Node { }
    }
    internal struct aci {
        internal struct _Node { }
    }
    internal struct acj { }
    internal struct acl { }
    internal struct acm { }
    internal struct acz { }
    internal struct ada { }
    internal struct aec { }
    internal struct aed { }
    internal struct bs { }
    internal struct bt { }
    internal struct bu { }
    internal struct bw { }
    internal struct bx { }
    /// <summary>
    /// Size = 8 gives cg eight bytes, as it does dr, iy and qh below. Consecutive items of these
    /// types in an array or a pointer walk sit eight bytes apart, so element 2 begins at byte
    /// offset 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct cg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct dr { }
    internal struct dt { }
    internal struct dz { }
    internal struct ef { }
    internal struct ek { }
    internal struct em { }
    internal struct ep { }
    internal struct ew { }
    internal struct ex { }
    /// <summary>
    /// Inside namespace std, exception and runtime_error are plain value types with no base class
    /// beyond ValueType. They cannot be thrown or caught, and they are unrelated to
    /// System.Exception.
    /// </summary>
    internal struct exception { }
    internal struct forward_iterator_tag { }
    internal struct gb { }
    internal struct hm { }
    internal struct ho { }
    internal struct hq { }
    internal struct input_iterator_tag { }
    internal struct iv { }
    internal struct iw { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct iy { }
    internal struct jh { }
    internal struct ji { }
    internal struct jo { }
    internal struct jp { }
    internal struct ke { }
    internal struct kf { }
    internal struct kg { }
    internal struct kh { }
    internal struct ki { }
    internal struct km { }
    internal struct kn { }
    internal struct ko { }
    internal struct kp { }
    internal struct kq { }
    internal struct kr { }
    internal struct ks { }
    internal struct kt { }
    internal struct ku { }
    internal struct kv { }
    internal struct ld { }
    internal struct locale { }
    internal struct mf { }
    internal struct mj { }
    internal struct ni { }
    internal struct np { }
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct qh { }
    internal struct qq { }
    internal struct qr { }
    internal struct qx { }
    internal struct rb { }
    internal struct rd { }
    internal struct rg { }
    internal struct rh { }
    internal struct runtime_error { }
    internal struct se { }
    internal struct sg { }
    internal struct sh { }
    internal struct sr { }
    internal struct ss { }
    internal struct st { }
    internal struct tf {
        internal struct const_iterator { }
        internal struct iterator { }
    }
    internal struct tg {
        internal struct const_iterator { }
        internal struct iterator { }
    }
    internal struct th {
        internal struct const_iterator { }
        internal struct iterator { }
    }
    internal struct tj { }
    internal struct tn { }
    internal struct to { }
    internal struct tp { }
    internal struct tq { }
    internal struct tr { }
    internal struct ts {
        internal struct _Node { }
    }
    internal struct tt {
        internal struct _Node { }
    }
    internal struct tu {
        internal struct _Node { }
    }
    internal struct tv { }
    internal struct tw { }
    internal struct ty { }
    internal struct ua { }
    internal struct uc { }
    internal struct ug {
        internal struct const_iterator { }
        internal struct iterator { }
    }
    internal struct uh { }
    internal struct uj { }
    internal struct uk { }
    internal struct up { }
    internal struct uq { }
    internal struct ur { }
    internal struct uu { }
    internal struct uv { }
    internal struct uw {
        internal struct _Node { }
    }
    internal struct uy { }
    internal struct va { }
    internal struct vc { }
    internal struct vq { }
    internal struct xz {
        internal struct const_iterator { }
        internal struct iterator { }
    }
    internal struct yh { }
    internal struct yj { }
    internal struct ym {
        internal struct _Node { }
    }
    internal struct yn { }
    internal struct yy {
        internal struct const_iterator { }
        internal struct iterator { }
    }
    internal struct yz {
        internal struct const_iterator { }
        internal struct iterator { }
    }
    internal struct zg { }
    internal struct zi { }
    internal struct zj { }
    internal struct zk { }
    internal struct zl { }
    internal struct zm { }
    internal struct zn {
        internal struct _Node { }
    }
    internal struct zo {
        internal struct _Node { }
    }
    internal struct zp {
        internal struct _Node { }
    }
    internal struct zq {
        internal struct _Node { }
    }
    internal struct zr { }
    internal struct zs { }
    internal struct zu { }
    internal struct zw { }
}
namespace u {
    namespace __l61 {
        internal struct boost_se_params_t_52 { }
    }
    namespace __l62 {
        internal struct boost_se_guard_t_52 { }
    }
}
internal struct wh { }
internal struct wi { }
internal struct wk { }
internal struct wl { }
internal struct wm { }
internal struct wu { }
internal struct wx { }
internal struct wy { }
internal struct wz { }
internal struct xa { }
internal struct xy { }
internal struct ya { }
internal struct yd { }
internal struct ye { }
internal struct yf { }
internal struct yg { }
internal struct yk { }
internal struct yl { }
internal struct ze { }
internal struct zh { }
/// <summary>
/// An enum with no members still has int as its underlying type. Any int converts to it with a
/// cast, default(I1184) is 0, and nothing limits which values code stores in it.
/// </summary>
internal enum I1184 { }
internal enum I1192 { }
internal enum I3352 { }
internal enum I3358 { }
internal enum I3359 { }
internal enum I3360 { }
/// <summary>
/// I3361 names one value, I192, fixed at 4. Other int values still cast to the type, and its
/// default of 0 has no member name.
/// </summary>
internal enum I3361 { I192 = 4 }
internal enum I3366 { }
internal enum I3368 { }
internal enum I3374 { }
internal enum I3375 { }
internal enum I3377 { }
internal enum I3379 { }
internal enum I3387 { }
internal enum I3498 { }
