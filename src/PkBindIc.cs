/*
 * Half a second after Start, sends the device's unique identifier to the service. On a success
 * status it stores the returned item code and password in PkData and saves; failures are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class PkBindIc : MonoBehaviour {
	public List<object> row_data;

	// Use this for initialization
	void Start () {
		StartCoroutine(Wait());
	}

	System.Collections.IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.5f);
		
		Init();
	}

	void Init() {
		PkData.service = new ServiceConnector(this, PkData.service_path);
		PkData.service.ServiceCall_BindIc(
			
			(Dictionary<string,object> obj) => {
				if(obj["status"].ToString()=="success") {
					PkData.obvanex_code = obj["itemcode"].ToString();
					PkData.obvanex_pwd = obj["password"].ToString();
					PkData.Save();
				}
			},
			(ServiceConnector sc_, WWW www_) => {
			},
			SystemInfo.deviceUniqueIdentifier
			);		
	}
}
