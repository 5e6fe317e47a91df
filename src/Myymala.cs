/*
 * Sells in-app products through GoogleIAB from a Unity object that persists across scenes. Start
 * attaches handlers to GoogleIABManager events and initializes billing. When billing is supported,
 * laskutusOK queries the fixed product ids, and the success handler builds tuotteet, marking each
 * item owned from PlayerPrefs or from Google's returned purchases. The purchase handler writes
 * weapon unlocks or coins into PlayerPrefs and flags the item as bought. Callbacks report progress
 * through ilmoitus, info and ready, while osta, kuluta, ostettavissa and hinta read tuotteet,
 * which stays null until a query succeeds.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Myymala : MonoBehaviour {
    public Tuote[] tuotteet; //sisältää tuotekohtaiset tiedot
    /// <summary>
    /// Incremented for each SKU and decremented when it is already owned, so it counts unowned SKUs
    /// over all queries since Start, where it is set to zero.
    /// </summary>
    public int tuotteet_lkm;
    public string ilmoitus;
    public string info;
    public string ready;
    private string _error;
    private void Start(){
        // Keeps this object alive across scene loads so its event subscriptions and product list
        // are not lost.
        DontDestroyOnLoad(transform.gameObject);
        tuotteet_lkm =0;
        ilmoitus= String.Empty;
        // Handlers are attached before GoogleIAB.init so the billing result callback has a
        // receiver.
        GoogleIABManager.billingSupportedEvent += laskutusOK; //wait for callback
        GoogleIABManager.billingNotSupportedEvent += laskutusEiOK;
        GoogleIABManager.queryInventorySucceededEvent += HandleGoogleIABManagerqueryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += HandleGoogleIABManagerqueryInventoryFailedEvent;
        GoogleIABManager.purchaseSucceededEvent += HandleGoogleIABManagerpurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += HandleGoogleIABManagerconsumePurchaseFailedEvent;
        ready = String.Empty;
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init(key);
    }

    /// <summary>
    /// Ids passed to queryInventory; only coinsa100000 is handled as a coin pack, and the other
    /// four are weapons.
    /// </summary>
    private string[] productIdentifiers=new string[] {"submachinegun", "machinegun", "shotgun", "mortar", "coinsa100000"};
    private void HandleGoogleIABManagerconsumePurchaseFailedEvent (string error){
        ilmoitus="PurchaseFailed:"+error;
        info="purchaseFailed";
    }
    private void HandleGoogleIABManagerpurchaseSucceededEvent (GooglePurchase transaction) {

        // Each weapon purchase sets its own key to 1, its Bullets key to -1 and "ase" to that
        // weapon's number, for example shotgun gives ase=3.
        if(transaction.productId=="machinegun"){
            PlayerPrefs.SetInt("machinegun",1);
            PlayerPrefs.SetInt("machinegunBullets",-1);
            PlayerPrefs.SetInt("ase",2);
            PlayerPrefs.Save();
        }

        if(transaction.productId=="shotgun"){
            PlayerPrefs.SetInt("shotgun",1);
            PlayerPrefs.SetInt("shotgunBullets",-1);
            PlayerPrefs.SetInt("ase",3);
            PlayerPrefs.Save();
        }

        if(transaction.productId=="submachinegun"){
            PlayerPrefs.SetInt("submachinegun",1);
            PlayerPrefs.SetInt("submachinegunBullets",-1);
            PlayerPrefs.SetInt("ase",1);
            PlayerPrefs.Save();
        }

        if(transaction.productId=="mortar"){
            PlayerPrefs.SetInt("mortar",1);
            PlayerPrefs.SetInt("ase",4);
            PlayerPrefs.SetInt("mortarBullets",-1);
            PlayerPrefs.Save();
        }

        // The coin pack is never marked bought, so ostettavissa keeps reporting it as buyable.
        if(transaction.productId!="coinsa100000"){
            merkitseOstetuksi(transaction.productId);
        }

        if(transaction.productId=="coinsa100000"){
            // GetInt gives 0 when pisteet is unset, so a first pack leaves 100000.
            int i=PlayerPrefs.GetInt("pisteet");
            i+=100000;
            PlayerPrefs.SetInt("pisteet",i);
            PlayerPrefs.Save();
        }
        ilmoitus="OK";
        info="purchaseSuccesful";
    }
    private void HandleGoogleIABManagerqueryInventoryFailedEvent (string error){
        ready=error;
        info="query Failed";
        ilmoitus="Query Failed. error="+ error;
    }
    private void HandleGoogleIABManagerqueryInventorySucceededEvent (List<GooglePurchase> pur, List<GoogleSkuInfo> sku){
        // Rebuilt on each successful query, so owned flags come only from the checks below.
        tuotteet= new Tuote[sku.Count];

        for(int i=0;i<sku.Count;i++){
            Tuote t=new Tuote();
            t.avain=sku[i].productId;
            t.otsikko=sku[i].title;
            t.hinta=sku[i].price;
            t.kuvaus=sku[i].description;
            t.ostettu=false;
            tuotteet_lkm++;

            // A stored 1 decides ownership without scanning pur; otherwise a matching Google
            // purchase, e.g. shotgun, marks it owned and writes shotgun=1 and shotgunBullets=-1.
            if(PlayerPrefs.GetInt(t.avain)==1){
                t.ostettu=true;
                tuotteet_lkm--;
            }else{

                for(int k=0;k<pur.Count;k++){
                    if(pur[k].productId==t.avain){
                        t.ostettu=true;
                        tuotteet_lkm--;
                        PlayerPrefs.SetInt(t.avain,1); //save to memory
                        PlayerPrefs.SetInt(t.avain+"Bullets",-1);
                    }
                }

            }
            tuotteet[i]=t;
        }
        
        // ready reads "tuotteet OK" only after tuotteet has been filled.
        ready="tuotteet OK";
        ilmoitus="OK";
        info="query OK";
    }
    private void Finished (){
        ilmoitus="OK";
        info="restoreCompletedTransactionsFinished";
    }

    private void laskutusOK(){ //callback from GoogleIABManager
        ready="laskutus OK";
        GoogleIAB.queryInventory( productIdentifiers );

    }
    private void laskutusEiOK(string error){
        ready=error;
        ilmoitus=error;
        info="Init Failed";
    }
    private void merkitseOstetuksi(string avain){
        // Before a query succeeds nothing is flagged here, but the PlayerPrefs key set by the
        // purchase handler makes the next query mark the item owned.
        if(tuotteet!=null){
            for(int i=0;i<tuotteet.Length;i++){
                if(avain==tuotteet[i].avain){
                    tuotteet[i].ostettu=true; //kuittaa tuote ostetuksi
                }
            }
        }
    }
    /// <summary>
    /// The index overloads need a filled tuotteet and a valid index, otherwise they throw.
    /// </summary>
    public void kuluta (int i){
        kuluta(tuotteet[i].avain);
    }
    public void kuluta (string avain){
        GoogleIAB.consumeProduct( avain );

    }

    public void osta (int i){
        ilmoitus= String.Empty;
        GoogleIAB.purchaseProduct( tuotteet[i].avain );
    }
    public void osta (string avain){
        ilmoitus=String.Empty;
        GoogleIAB.purchaseProduct( avain );
    }

    public void restore (){
    }
    /// <summary>
    /// True only for a listed product not yet owned; an unknown id or a missing list gives false.
    /// </summary>
    public bool ostettavissa(string avain){
        if(tuotteet!=null){
            for(int i=0;i<tuotteet.Length;i++){
                if(avain==tuotteet[i].avain){
                    if(tuotteet[i].ostettu) return false;
                    return true;
                }
            }
        }else{
            Debug.Log("Myymala ostettavissa tuotteet null !!!");
        }
        return false;
    }

    /// <summary>
    /// Returns the price text from Google's SKU data, or empty when the id is unknown or no query
    /// has succeeded.
    /// </summary>
    public string hinta(string avain){
        if(tuotteet!=null){
            for(int i=0;i<tuotteet.Length;i++){
                if(avain==tuotteet[i].avain){
                    return tuotteet[i].hinta;

                }
            }
        }
        return string.Empty;
    }
}
/// <summary>
/// One SKU's id, title, description and price text, plus whether it counts as owned.
/// </summary>
public class Tuote{
    public string avain;
    public string otsikko;
    public string kuvaus;
    public string hinta;
    public bool ostettu;
}
