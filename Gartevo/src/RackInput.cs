namespace Gartevo
{
    /// <summary>Define las situaciones que pueden producirse a la entrada de un RZP.</summary>
    public enum RackInput : byte
    {
        /// <summary>RCAe: Lámpara roja desconectada; RIEe  Vía libre.</summary>
        D0 = 0,
        /// <summary>RCAe: Lámpara roja activa.</summary>
        D1,
        /// <summary>RCAe: Lámpara que tiene que aparecer en SiBU, tanto la blanca como la roja.</summary>
        D2,
        /// <summary>RIEe: Indica que el rack está ocupado.</summary>
        D3,
        /// <summary>RIEe: Indica que un item del rack está activado.</summary>
        D4,
        /// <summary>RIEe: Indica que hay una avería en un agujaa que forma parte de una RO en la que interviene el rack.</summary>
        D5,
        /// <summary>NA.</summary>
        D6,
        /// <summary>NA.</summary>
        D7,
        /// <summary>Desfase de tensión - Ambos racks RIEe por tanto.</summary>
        A0,
        /// <summary>RPVe.</summary>
        A1,
        /// <summary>RCVe.</summary>
        A2
    }
}
