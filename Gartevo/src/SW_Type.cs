namespace Gartevo
{
    public enum SW_Type : byte
    {
        /// <summary>NA.</summary>
        NoSubtype = 0,             
        
        /// <summary>Left On Left.</summary>                        
        LL,
        /// <summary>Left On Right.</summary>                        
        LR,
        /// <summary>Right On Left.</summary>                        
        RL,
        /// <summary>Right On Right.</summary>                        
        RR,
        /// <summary>Back On Left.</summary>                        
        BL,
        /// <summary>Back On Right.</summary>                      
        BR,
        /// <summary>Up On Left.</summary>                        
        UL,
        /// <summary>Up On Right.</summary>                        
        UR
    }
}
