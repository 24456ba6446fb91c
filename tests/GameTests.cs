using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior ( DisableTestParallelization = true )]

public class GameTests {
    [Fact]
    public void CurrentWeaponIsTheActiveOneOneSecondLater () {
        var holder = new GameObject ( "Weapons" );
        var list = new[] { false , true }.Select ( active => {
            var w = new GameObject ( "Weapon" );
            w.transform.SetParent ( holder.transform );
            w.SetActive ( active );
            return w.AddComponent<WeaponBehavior> ();
        } ).ToArray ();
        Engine.Set ( holder.AddComponent<Game_GetTherWeaper> () , "WeaponBehaviourList" , list );
        Engine.Run ( 0.9f );
        Assert.Null ( Game_GetTherWeaper.onthisWeapon );
        Engine.Run ( 0.2f );
        Assert.Same ( list[1] , Game_GetTherWeaper.onthisWeapon );
    }
}
